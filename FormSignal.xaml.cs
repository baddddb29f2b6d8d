/*
 * Shows the signals from the shared data as pages of up to twelve coloured buttons and sets a
 * signal's aspect when its button is clicked. Window_Loaded draws the first page, and the Next and
 * Back handlers move a 1-based start index by twelve, each passing an inclusive range to
 * ShowButton. Each button's Tag carries the zero-based list index, which the click handler uses to
 * update the stored status, the button colour and the output sent through
 * CommunicationToInterface.Ligth. The data must be supplied through ShowFormAndInput before the
 * window loads.
 */
using LighLib;
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace Train
{
    public partial class FormSignal : Window
    {
        /// <summary>
        /// 1-based index of the first signal on the shown page; SignalData itself is indexed from
        /// zero.
        /// </summary>
        private int currentIndex = 1;
        private Data daten;
        private Button[] button = new Button[12];

        public FormSignal()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The data is stored before ShowDialog because Window_Loaded reads it as soon as the
        /// window opens.
        /// </summary>
        public void ShowFormAndInput(Data Daten)
        {
            daten = Daten;
            ShowDialog();
        }

        /// <summary>
        /// Both bounds are 1-based and inclusive, so StartIndex 13 and EndIndex 24 build twelve
        /// buttons for list entries 12 to 23. The range must hold no more than twelve entries to
        /// fit the button array.
        /// </summary>
        private void ShowButton(int StartIndex, int EndIndex)
        {
            // Clearing first makes a page change replace the previous buttons instead of adding to
            // them.
            Wrap.Children.Clear();
            for (int i = 0; i < EndIndex - StartIndex + 1; i++)
            {
                button[i] = new Button();
                button[i].Width = 245;
                button[i].Height = 75;
                button[i].Margin = new Thickness(5);
                // Zero-based position in SignalData, read back in button_Click.
                button[i].Tag = StartIndex + i - 1;


                Grid g = new Grid();
                g.Width = 245;
                g.Height = 75;
                g.ColumnDefinitions.Add(new ColumnDefinition());
                g.ColumnDefinitions.Add(new ColumnDefinition());


                button[i].Content = g;

                TextBlock name = new TextBlock();
                name.FontSize = 16;
                name.FontWeight = FontWeights.Bold;
                name.Text = daten.SignalData[StartIndex + i - 1].Headline;
                Grid.SetColumn(name, 0);
                g.Children.Add(name);

                Wrap.Children.Add(button[i]);

                button[i].Click += new RoutedEventHandler(button_Click);
                // The colour matches the stored status; any other status keeps the default
                // background.
                switch (daten.SignalData[StartIndex + i - 1].Status)
                {
                    case DataItemSignal.SignalStatus.red: button[i].Background = new SolidColorBrush(Colors.Red);
                        break;
                    case DataItemSignal.SignalStatus.green: button[i].Background = new SolidColorBrush(Colors.Green);
                        break;
                    case DataItemSignal.SignalStatus.yellow: button[i].Background = new SolidColorBrush(Colors.Yellow);
                        break;
                }
            }
        }
        private void button_Click(object sender, RoutedEventArgs e)
        {

            Button button = (Button)sender;
            int signalIndex = (int)button.Tag;

            // Two-aspect signals alternate between red and green, and three-aspect signals cycle
            // red, green, yellow and back to red. Each change updates the data and the button
            // colour, and sends the address and value pair for the new aspect.
            if (!daten.SignalData[signalIndex].SignalTypThree)
            {
                if (daten.SignalData[signalIndex].Status == DataItemSignal.SignalStatus.red)
                {
                    daten.SignalData[signalIndex].Status = DataItemSignal.SignalStatus.green;
                    button.Background = new SolidColorBrush(Colors.Green);
                    CommunicationToInterface.Ligth(daten.SignalData[signalIndex].AdressGreen, daten.SignalData[signalIndex].ChanceGreen);
                }
                else
                {
                    daten.SignalData[signalIndex].Status = DataItemSignal.SignalStatus.red;
                    button.Background = new SolidColorBrush(Colors.Red);
                    CommunicationToInterface.Ligth(daten.SignalData[signalIndex].AdressRed, daten.SignalData[signalIndex].ChanceRed);
                }
            }
            else
            {
                if (daten.SignalData[signalIndex].Status == DataItemSignal.SignalStatus.red)
                {
                    daten.SignalData[signalIndex].Status = DataItemSignal.SignalStatus.green;
                    button.Background = new SolidColorBrush(Colors.Green);
                    CommunicationToInterface.Ligth(daten.SignalData[signalIndex].AdressGreen, daten.SignalData[signalIndex].ChanceGreen);
                }
                else if  (daten.SignalData[signalIndex].Status == DataItemSignal.SignalStatus.green)
                {
                    daten.SignalData[signalIndex].Status = DataItemSignal.SignalStatus.yellow;
                    button.Background = new SolidColorBrush(Colors.Yellow);
                    CommunicationToInterface.Ligth(daten.SignalData[signalIndex].AdressYellow, daten.SignalData[signalIndex].ChanceYellow);
                }
                else
                {
                    daten.SignalData[signalIndex].Status = DataItemSignal.SignalStatus.red;
                    button.Background = new SolidColorBrush(Colors.Red);
                    CommunicationToInterface.Ligth(daten.SignalData[signalIndex].AdressRed, daten.SignalData[signalIndex].ChanceRed);

                }
            }
            // Moves keyboard focus off the clicked signal button to the Cancel button.
            buttonCancel.Focus();
        }




        /// <summary>
        /// Example with 30 signals: the start goes from 1 to 13 with end 24, and Next stays
        /// enabled. The next press gives 25 with end 36 clamped to 30, and Next turns off.
        /// </summary>
        private void buttonNext_Click(object sender, RoutedEventArgs e)
        {
            currentIndex += 12;
            int endIndex = currentIndex + 11;
            if (endIndex > daten.SignalData.Count)
                endIndex = daten.SignalData.Count;

            buttonBack.IsEnabled = true;
            if (endIndex >= daten.SignalData.Count)
            {
                buttonNext.IsEnabled = false;
            }
            ShowButton(currentIndex, endIndex);
            
        }

        /// <summary>
        /// Going back always lands on a full earlier page, so the end is not clamped; Back turns
        /// off on reaching the first page.
        /// </summary>
        private void buttonBack_Click(object sender, RoutedEventArgs e)
        {
            currentIndex -= 12;
            int endIndex = currentIndex + 11;

            buttonNext.IsEnabled = true;
            if (currentIndex <= 1)
            {
                buttonBack.IsEnabled = false;
            }
            ShowButton(currentIndex, endIndex);
        }

        /// <summary>
        /// Invokes an empty delegate at Background priority, blocking until the dispatcher has
        /// processed the work queued at higher priorities.
        /// </summary>
        private static void DoEvents()
        {

            if (Application.Current != null)
                Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new ThreadStart(delegate { }));

        }


        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            int endIndex;
            // The first page holds at most twelve signals; Next is enabled only when more remain,
            // and with fewer than twelve both paging buttons are disabled.
            if (daten.SignalData.Count >= 12)
            {
                endIndex = 12;
                if (daten.SignalData.Count > 12)
                    buttonNext.IsEnabled = true;
            }
            else
            {

                endIndex = daten.SignalData.Count;
                buttonNext.IsEnabled = false;
                buttonBack.IsEnabled = false;
            }
            ShowButton(1, endIndex);
        }
    }
}
