/*
 * Lets the user lay out a track plan on a canvas divided into 50-pixel cells and then operate it,
 * in one of three modes chosen by radio buttons. Every mouse press first records the pointer
 * position. In draw mode the user places, replaces or deletes template-styled elements at the
 * snapped cell, and in test mode a press flips the switch found there between its two templates.
 * Placement, deletion and toggling all find an element by comparing its canvas top-left with the
 * snapped cell, so each cell holds at most one element placed through these methods.
 */
using LighLib;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
namespace Train
{
    public partial class ConfigurationPlan : Window
    {
        public enum Modus { Draw, Configuation, Test };
        /// <summary>
        /// Current mode; canvas_MouseDown branches on it, and the radio button handlers set it
        /// together with the context menu and background colour.
        /// </summary>
        public Modus FormModus;
        private Data data;
        /// <summary>
        /// Position of the latest press on the canvas; the context menu handlers act on it, so a
        /// right-click chooses the cell they work on.
        /// </summary>
        private Point mousePosition;
        /// <summary>
        /// Template resource used on a draw-mode double-click; a menu choice replaces it, so later
        /// double-clicks repeat that choice.
        /// </summary>
        private String standardElementName = "Line1"; 

        public ConfigurationPlan()
        {
            InitializeComponent();
            FormModus = Modus.Draw;
        }

        /// <summary>
        /// Keeps the shared data and opens the window modally, returning only after it closes.
        /// </summary>
        public void ShowFormAndInput(Data Daten)
        {
            data = Daten;
            ShowDialog();
        }



        private void canvas_MouseDown(object sender, MouseButtonEventArgs e)
        {
            mousePosition = e.GetPosition(canvas);
            if (FormModus == Modus.Draw)
            {
                // Only a left double-click draws; other presses just record the position that the
                // context menu relies on.
                if (e.LeftButton == MouseButtonState.Pressed) if (e.ClickCount == 2)
                        CreateElement(standardElementName);
            }
            else if (FormModus == Modus.Configuation)
            {
                Point currentPosition = GetNormalizedMousePosition();
                foreach (var child in canvas.Children)
                {
                    UIElement element = (UIElement)child;
                    Point p = new Point(
                        Canvas.GetLeft(element), Canvas.GetTop(element));
                    if (Point.Equals(currentPosition, p))
                        if (element is Swicht)
                        {
                        
                        }
                }
            }
            else
            {
                Point currentPosition = GetNormalizedMousePosition();
                foreach (var child in canvas.Children)
                {
                    UIElement element = (UIElement)child;
                    Point p = new Point(
                        Canvas.GetLeft(element), Canvas.GetTop(element));
                    if (Point.Equals(currentPosition, p))
                        if (element is Swicht)
                        {
                            Swicht swi = (Swicht)element;
                            // Flip the status and swap the template: suffix b for right, a for
                            // left, matching the a template CreateSwitch starts with.
                            if (swi.Status == Swicht.SwichtStatus.left)
                            {
                                swi.Status = Swicht.SwichtStatus.right;
                                swi.Template = (ControlTemplate)TryFindResource(swi.TemplateName+"b");
                            }
                            else
                            {
                                swi.Status = Swicht.SwichtStatus.left;
                                swi.Template = (ControlTemplate)TryFindResource(swi.TemplateName+"a");                                
                            }
                        }
                }
            }

        }

        /// <summary>
        /// Snaps the stored position to the top-left of its 50-pixel cell; the cast comes before
        /// the division, so it truncates. Example: (123.7, 49.9) gives 123 / 50 = 2 and 49 / 50 =
        /// 0, so (100, 0).
        /// </summary>
        private Point GetNormalizedMousePosition()
        {
            int X = (int)mousePosition.X / 50;
            int Y = (int)mousePosition.Y / 50;
            return new Point(50 * X, 50 * Y);
        }

        private void CreateElement(String ElementName)
        {
            DeleteElementOnCurrentPosition(); // Delete Element On current Position if Exist.
            Point positionOnCanavas = GetNormalizedMousePosition();
            Element element = new Element();
            element.Template = (ControlTemplate)TryFindResource(ElementName);
            element.TemplateName = ElementName;



            Canvas.SetLeft(element, positionOnCanavas.X);
            Canvas.SetTop(element, positionOnCanavas.Y);
            canvas.Children.Add(element);
        }

        private void CreateSwitch(String ElementName)
        {
            DeleteElementOnCurrentPosition(); // Delete Element On current Position if Exist.
            Point positionOnCanavas = GetNormalizedMousePosition();
            Swicht element = new Swicht();
            element.Template =
                (ControlTemplate)TryFindResource(ElementName + "a");  // Template Statuse left a
            // Base name without suffix, so test mode can append a or b later.
            element.TemplateName = ElementName;
            Canvas.SetLeft(element, positionOnCanavas.X);
            Canvas.SetTop(element, positionOnCanavas.Y);
            canvas.Children.Add(element);
        }

        private void DeleteElementOnCurrentPosition()
        {
            Point currentPosition = GetNormalizedMousePosition();
            // Removes only the first child at the snapped cell; the break is needed because
            // changing Children during the foreach would make the next step throw.
            foreach (var child in canvas.Children)
            {
                Point p = new Point(
                    Canvas.GetLeft((UIElement)child), Canvas.GetTop((UIElement)child));
                if (Point.Equals(currentPosition, p))
                {
                    canvas.Children.Remove((ContentControl)child);
                    break;
                }
            }
            
        }

        private void menuItemElement_Click(object sender, RoutedEventArgs e)
        {
            // Tag holds the template resource name, which becomes the new double-click default.
            standardElementName = ((MenuItem)sender).Tag.ToString();
            CreateElement(standardElementName);
        }

        private void menuItemSwitch_Click(object sender, RoutedEventArgs e)
        {
           
            String ElementName = ((MenuItem)sender).Tag.ToString();
            CreateSwitch(ElementName);
        }

        private void MenuItemDelete_Click(object sender, RoutedEventArgs e)
        {
            DeleteElementOnCurrentPosition();
        }

        private void RadioButtonDraw_Click(object sender, RoutedEventArgs e)
        {
            FormModus = Modus.Draw;
            // Only draw mode gets the context menu; the background colour shows the active mode.
            canvas.ContextMenu = ContextMenue1;
            canvas.Background = new SolidColorBrush(Colors.LightBlue);
        }

        private void RadioButtonConfiguration_Click(object sender, RoutedEventArgs e)
        {
            FormModus = Modus.Configuation;
            canvas.ContextMenu = null;
            canvas.Background = new SolidColorBrush(Colors.LightYellow);

        }

        private void RadioButtonTest_Click(object sender, RoutedEventArgs e)
        {
            FormModus = Modus.Test;
            canvas.ContextMenu = null;
            canvas.Background = new SolidColorBrush(Colors.LightGreen);

        }
    }
}
