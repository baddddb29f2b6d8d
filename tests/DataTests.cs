/*
 * Checks that Data keeps its lists when written with SaveAsXml and read back with LoadFromXml.
 * SavedAndLoaded makes the round trip through a temporary file. The tests then compare the loaded
 * items field by field, and check which status values survive the trip. A last test loads the
 * Layout.xml that ships with the tests.
 */
using System;
using System.IO;
using System.Linq;
using Train;
using Xunit;

namespace Train.Tests
{
    public class DataTests
    {
        private static Data SavedAndLoaded(Data data)
        {
            // GetTempFileName creates an empty file, which SaveAsXml then overwrites.
            string file = Path.GetTempFileName();
            try
            {
                data.SaveAsXml(file);
                return Data.LoadFromXml(file);
            }
            finally
            {
                // The file is deleted in finally, so it is removed even when the save or the load
                // throws.
                File.Delete(file);
            }
        }

        [Fact]
        public void SavedDataLoadsBackWithItsItems()
        {
            // One item goes into each list, so Assert.Single also fails if the load drops items or
            // doubles them.
            Data data = new Data();
            data.LigthData.Add(new DataItem { Adress = 6, Headline = "Station", Description = "Platform light", Chance = true });
            data.SignalData.Add(new DataItemSignal { Headline = "S1", AdressRed = 10, AdressGreen = 11, ChanceGreen = true, SignalTypThree = true });
            data.TrainData.Add(new DataItemTrain { Adress = 3, Description = "Freight" });
            data.SwitchData.Add(new DataItemSwitch { Adress = 20, Description = "Yard" });
            data.PlanData.Add(new DataPlan { Name = "Main" });

            Data loaded = SavedAndLoaded(data);

            DataItem ligth = Assert.Single(loaded.LigthData);
            // Comparing tuples puts every field into one assertion, and a failure prints all the
            // values side by side.
            Assert.Equal((6, "Station", "Platform light", true), (ligth.Adress, ligth.Headline, ligth.Description, ligth.Chance));
            DataItemSignal signal = Assert.Single(loaded.SignalData);
            Assert.Equal(("S1", 10, 11, true, true), (signal.Headline, signal.AdressRed, signal.AdressGreen, signal.ChanceGreen, signal.SignalTypThree));
            DataItemTrain train = Assert.Single(loaded.TrainData);
            Assert.Equal((3, "Freight"), (train.Adress, train.Description));
            DataItemSwitch swicht = Assert.Single(loaded.SwitchData);
            Assert.Equal((20, "Yard"), (swicht.Adress, swicht.Description));
            Assert.Equal("Main", Assert.Single(loaded.PlanData).Name);
        }

        [Fact]
        public void LigthStatusIsNotSavedButSignalStatusIs()
        {
            Data data = new Data();
            data.LigthData.Add(new DataItem { Status = true });
            data.SignalData.Add(new DataItemSignal { Status = DataItemSignal.SignalStatus.yellow });

            Data loaded = SavedAndLoaded(data);

            // The light was saved with Status true and comes back false, so the on or off state of
            // a light is not kept in the file.
            Assert.False(loaded.LigthData[0].Status);
            // Yellow is compared rather than a bool, because a signal's status is an enum that is
            // restored as it was saved.
            Assert.Equal(DataItemSignal.SignalStatus.yellow, loaded.SignalData[0].Status);
        }

        [Fact]
        public void SampleLayoutLoads()
        {
            // Layout.xml is read from the test output directory, so it must be copied there with
            // the build.
            Data layout = Data.LoadFromXml(Path.Combine(AppContext.BaseDirectory, "Layout.xml"));

            Assert.Equal(new[] { "Station", "Houses" }, layout.LigthData.Select(l => l.Headline));
            // Only the third signal is of the three-light type, and it is the one whose yellow
            // address is checked next.
            Assert.Equal(new[] { false, false, true }, layout.SignalData.Select(s => s.SignalTypThree));
            Assert.Equal(14, layout.SignalData[2].AdressYellow);
            Assert.Equal(new[] { 3, 4 }, layout.TrainData.Select(t => t.Adress));
            Assert.Equal(new[] { 20, 21 }, layout.SwitchData.Select(s => s.Adress));
            Assert.Equal("Main line", Assert.Single(layout.PlanData).Name);
        }
    }
}
