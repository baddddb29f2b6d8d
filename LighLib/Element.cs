using System.Windows.Controls;

namespace LighLib
{
    /// <summary>
    /// One track element on the plan canvas; its drawing is the ControlTemplate named TemplateName.
    /// </summary>
    public class Element : ContentControl
    {
        private string templateName;

        public string TemplateName
        {
            get
            {
                return this.templateName;
            }
            set
            {
                this.templateName = value;
            }
        }
    }
}
