/*
 * When opened through ShowFormAndInput, the window runs ShowButton and then shows itself modally;
 * it keeps an array of ten buttons.
 */
using System.Windows.Controls;

namespace Train
{
    /// <summary>
    /// Interaction logic for FormPlan.xaml
    /// </summary>
    public partial class FormPlan
    {
        public FormPlan()
        {
            InitializeComponent();
        }

        Button[] button = new Button[10];

        private void ShowButton()
        {

        }

        public void ShowFormAndInput()
        {
            ShowButton();
            ShowDialog();
        }


    }
}
