/*
 * Checks in-memory INI parsing: listing sections and keys, typed getters with defaults, the out
 * flag that reports whether the default was used, replacing a value, and enum reads that reject
 * undefined numbers.
 */
using System;
using MelvoRa.Cymerel.INI;
using Xunit;

namespace MelvoRa.Cymerel.Tests
{
    public class INIFileTests
    {
        /// <summary>
        /// The data mixes a leading comment, spaces around '=', a blank line between sections and a
        /// value with a semicolon in it.
        /// </summary>
        const string Data = "; comment\n[General]\nTitle = Demo\nCount=42\nActive=1\nDay=3\nBadDay=99\n\n[Features]\nA=x;5\n";

        [Fact]
        public void ReadsSectionsKeysAndFallsBackToDefaults()
        {
            var ini = INIFile.FromMemory(Data);

            Assert.Equal(new[] { "General", "Features" }, ini.GetSections());
            Assert.Equal(new[] { "A" }, ini.GetKeys("Features"));
            // The out flag stays false when the key exists, as here, and turns true only when the
            // default is returned.
            Assert.Equal("Demo", ini.GetString("General", "Title", "none", out bool used));
            Assert.False(used);
            Assert.Equal(42, ini.GetLong("General", "Count", 0));
            Assert.True(ini.GetBool("General", "Active", false));

            Assert.Equal("none", ini.GetString("General", "Missing", "none", out used));
            Assert.True(used);
            Assert.Equal(7, ini.GetLong("Nowhere", "Count", 7, out used));
            Assert.True(used);
        }

        [Fact]
        public void SetStringReplacesAnExistingValue()
        {
            var ini = INIFile.FromMemory(Data);

            Assert.True(ini.SetString("General", "Title", "Live"));
            Assert.Equal("Live", ini.GetString("General", "Title", "none", out _));
        }

        [Fact]
        public void EnumValuesOutsideTheEnumGiveTheDefault()
        {
            var ini = INIFile.FromMemory(Data);

            Assert.Equal(DayOfWeek.Wednesday, ini.GetEnum("General", "Day", DayOfWeek.Monday));
            // 99 is no DayOfWeek member, so the default comes back, yet the flag stays false
            // because the key itself was present.
            Assert.Equal(DayOfWeek.Monday, ini.GetEnum("General", "BadDay", DayOfWeek.Monday, out bool used));
            Assert.False(used);
        }
    }
}
