/*
 * Checks SettingHelper's XML save and load of FileSetting lists: a round trip keeps each field,
 * elements left out of the file keep their defaults, unreadable or missing files read as null, and
 * a null object is not written.
 */
using System.Collections.Generic;
using System.IO;
using AppLoader.BLL;
using AppLoader.BLL.Util;
using Xunit;

namespace AppLoader.Tests
{
    public class SettingHelperTests
    {
        [Fact]
        public void SavedListReadsBackWithEveryField()
        {
            // GetTempFileName creates an empty file, so the round trip also shows that saving over
            // an existing file works.
            string path = Path.GetTempFileName();
            var list = new List<FileSetting> {
                new FileSetting { Start = false, FileName = "a.exe", Args = "-x 1", DelayMinutes = 5 },
                new FileSetting { FileName = "b.exe", Args = "", DelayMinutes = 2 }
            };
            Assert.True(SettingHelper.Object2Xml(list, path));
            List<FileSetting> read = SettingHelper.Xml2Object<List<FileSetting>>(path);
            Assert.Equal(2, read.Count);
            for (int i = 0; i < 2; i++) {
                Assert.Equal(list[i].Start, read[i].Start);
                Assert.Equal(list[i].FileName, read[i].FileName);
                Assert.Equal(list[i].Args, read[i].Args);
                Assert.Equal(list[i].DelayMinutes, read[i].DelayMinutes);
            }
        }

        [Fact]
        public void LeftOutElementsKeepTheirDefaults()
        {
            string path = Path.GetTempFileName();
            // Only FileName is given, so the other three fields show what reading leaves when
            // their elements are absent.
            File.WriteAllText(path, "<ArrayOfFileSetting><FileSetting><FileName>a.exe</FileName></FileSetting></ArrayOfFileSetting>");
            FileSetting read = SettingHelper.Xml2Object<List<FileSetting>>(path)[0];
            Assert.True(read.Start);
            Assert.Equal("", read.Args);
            Assert.Equal(0, read.DelayMinutes);
        }

        [Fact]
        public void MissingOrInvalidFileGivesNull()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "not xml");
            Assert.Null(SettingHelper.Xml2Object<List<FileSetting>>(path));
            // The same path is read again after deletion, so one name covers both the parse
            // failure and the missing file.
            File.Delete(path);
            Assert.Null(SettingHelper.Xml2Object<List<FileSetting>>(path));
        }

        [Fact]
        public void NullObjectIsNotSaved()
        {
            Assert.False(SettingHelper.Object2Xml(null, Path.GetTempFileName()));
        }
    }
}
