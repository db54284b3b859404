/*
 * Checks that BasicSettings writes its initial values to a file on the first InitialCheck and
 * reads the saved values back on a later one. Each instance gets fresh data objects and the same
 * data path before it is used.
 */
using GameSettings;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class BuildTests : TestWorld
    {
        [Fact]
        public void SettingsAreCreatedOnFirstCheckAndLoadedOnTheNext()
        {
            var settings = new BasicSettings();
            Serialize(settings);
            // The path /Settings and the name /Basic join with the .AM extension into the file
            // that the assert reads.
            Set(settings, "DataFile.path", "/Settings");
            Set(settings, "DataFile.fileName", "/Basic");
            settings.InitialData1.Music = true;

            settings.InitialCheck();
            Assert.Equal("{\"Music\":true,\"NoiseEffect\":false}", ReadFile("/Settings/Basic.AM"));

            settings.Data1.NoiseEffect = true;
            settings.Save();
            var again = new BasicSettings();
            Serialize(again);
            Set(again, "DataFile.path", "/Settings");
            Set(again, "DataFile.fileName", "/Basic");
            again.InitialCheck();
            Assert.True(again.Data1.NoiseEffect);
            Assert.True(again.Data1.Music);
        }

        static void Serialize(BasicSettings s)
        {
            Set(s, "Data1", new BasicSettings_1());
            Set(s, "InitialData1", new BasicSettings_1());
            Set(s, "DataFile", new GeneralClasses.SettingsDataFilePath());
        }
    }
}
