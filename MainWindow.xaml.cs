/*
 * Keeps one Data object and one chosen train, and turns the user's clicks into
 * CommunicationToInterface commands. Opening a file replaces the Data and calls ShowData, which
 * rebuilds the train list and the light buttons from it. The train handlers change the chosen
 * DataItemTrain first and then send its stored values, so the object and the track stay in step.
 * The other windows get the Data that is current at the moment of the click.
 */
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Train
{
    /// <summary>
    /// The main window: opens and saves the layout file, switches track power, drives the chosen
    /// train, switches the lights and opens the other windows.
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Both the open and the save dialog use this filter, so only .xml files are offered.
        /// </summary>
        private const string fileFilter = "XML files (*.xml)|*.xml";
        /// <summary>
        /// Starts empty, so Save and the other windows work before any file is opened; opening a
        /// file replaces the whole object.
        /// </summary>
        private Data data = new Data();
        /// <summary>
        /// Stays null until a train is picked in the list, and every train handler returns early
        /// while it is null.
        /// </summary>
        private DataItemTrain train;

        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the train list and makes one toggle button per light.
        /// </summary>
        private void ShowData()
        {
            listTrains.ItemsSource = data.TrainData;
            // Clearing first means that opening a second file does not leave the first file's
            // buttons behind.
            Wrap.Children.Clear();
            foreach (DataItem item in data.LigthData)
            {
                ToggleButton button = new ToggleButton();
                button.Width = 150;
                button.Height = 50;
                button.Margin = new Thickness(5);
                button.Content = item.Headline;
                // Tag carries the DataItem, so the one shared click handler knows which light was
                // clicked.
                button.Tag = item;
                button.Click += new RoutedEventHandler(buttonLigth_Click);
                Wrap.Children.Add(button);
            }
        }

        private void buttonOpen_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = fileFilter;
            // ShowDialog returns a nullable bool, and both null and false mean the user cancelled.
            if (dialog.ShowDialog() == true)
            {
                data = Data.LoadFromXml(dialog.FileName);
                ShowData();
            }
        }

        private void buttonSave_Click(object sender, RoutedEventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = fileFilter;
            if (dialog.ShowDialog() == true)
                data.SaveAsXml(dialog.FileName);
        }

        private void buttonAllOn_Click(object sender, RoutedEventArgs e)
        {
            CommunicationToInterface.AllOn();
        }

        private void buttonAllOff_Click(object sender, RoutedEventArgs e)
        {
            CommunicationToInterface.AllOff();
        }

        private void buttonSignals_Click(object sender, RoutedEventArgs e)
        {
            new FormSignal().ShowFormAndInput(data);
        }

        private void buttonPlan_Click(object sender, RoutedEventArgs e)
        {
            new ConfigurationPlan().ShowFormAndInput(data);
        }

        private void buttonPlans_Click(object sender, RoutedEventArgs e)
        {
            new FormPlan().ShowFormAndInput();
        }

        /// <summary>
        /// A light sends its Chance when turned on and the opposite when turned off.
        /// </summary>
        private void buttonLigth_Click(object sender, RoutedEventArgs e)
        {
            ToggleButton button = (ToggleButton)sender;
            DataItem item = (DataItem)button.Tag;
            // IsChecked is a nullable bool, and comparing with true turns null into false.
            item.Status = button.IsChecked == true;
            // With Chance true, turning on sends true and turning off sends false; with Chance
            // false, on sends false and off sends true.
            CommunicationToInterface.Ligth(item.Adress, item.Status ? item.Chance : !item.Chance);
        }

        /// <summary>
        /// Shows the stored values of the chosen train. The slider sends only when its value differs
        /// from the train's Speed, so showing them sends nothing.
        /// </summary>
        private void listTrains_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            train = (DataItemTrain)listTrains.SelectedItem;
            // SelectedItem is null when the selection is cleared, for example after a new
            // ItemsSource is set.
            if (train == null)
                return;
            sliderSpeed.Value = train.Speed;
            checkDirection.IsChecked = train.Direction;
            checkLigth.IsChecked = train.Ligth;
        }

        private void sliderSpeed_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The cast cuts off the fraction: a slider value of 12.7 gives 12, and if Speed is
            // already 12 nothing is sent.
            if (train == null || train.Speed == (int)sliderSpeed.Value)
                return;
            train.Speed = (int)sliderSpeed.Value;
            CommunicationToInterface.TrainSpeed(train.Adress, train.Speed, train.Direction);
        }

        private void checkDirection_Click(object sender, RoutedEventArgs e)
        {
            if (train == null)
                return;
            train.Direction = checkDirection.IsChecked == true;
            // Direction has no command of its own, so the current speed is sent again together
            // with the new direction.
            CommunicationToInterface.TrainSpeed(train.Adress, train.Speed, train.Direction);
        }

        private void checkLigth_Click(object sender, RoutedEventArgs e)
        {
            if (train == null)
                return;
            train.Ligth = checkLigth.IsChecked == true;
            CommunicationToInterface.LigthOnTrain(train.Adress, train.Ligth);
        }

        private void buttonStop_Click(object sender, RoutedEventArgs e)
        {
            if (train == null)
                return;
            // Speed is set to 0 before the slider, so the ValueChanged raised by the next line
            // finds equal values and sends no speed command on top of the stop.
            train.Speed = 0;
            sliderSpeed.Value = 0;
            CommunicationToInterface.TrainStop(train.Adress);
        }
    }
}
