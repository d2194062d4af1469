/*
 * Checks that ConfigData keeps its values on the simulated device: values saved through one
 * instance are read back by a second, new instance, as after a restart. One test pairs each Save
 * method that takes a string with its matching Read method by reflection, and one checks the
 * defaults for keys that were never set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Xunit;

namespace SolviVik.Tests
{
    public class ConfigDataTests : OnDevice
    {
        [Fact]
        public void ValuesSavedAreReadBackAfterARestart()
        {
            ConfigData saved = new ConfigData(new Context());
            saved.SaveIsInsurance(true);
            saved.SaveNotification(new List<string> { "a", "b", "c" });
            // The second save replaces the first list instead of appending to it, so only "x" is
            // read back.
            saved.SaveNotification(new List<string> { "x" });
            saved.SaveGoalCheckData(new List<string> { "goal" });
            DateTime date = new DateTime(2026, 12, 13, 10, 30, 0);
            saved.SaveModiOndate(date);
            saved.SaveTranType("2");
            saved.SaveOTP("4711");

            ConfigData read = new ConfigData(new Context());
            Assert.True(read.ReadIsInsurance());
            Assert.Equal(new[] { "x" }, read.ReadNotification());
            Assert.Equal(new[] { "goal" }, read.ReadGoalCheckData());
            // A list that was never saved reads as empty, not null.
            Assert.Empty(read.ReadAddTocart());
            // The date is compared with its ToString form, so ReadModiOndate returns text, not a
            // DateTime.
            Assert.Equal(date.ToString(), read.ReadModiOndate());
            Assert.Equal("2", read.ReadTranType());
            Assert.Equal("4711", read.ReadOTP());
        }

        [Fact]
        public void EveryStringIsReadBackUnderTheKeyItWasSavedUnder()
        {
            // Pairs each Save<X>(string) with Read<X>() by name and drops saves that have no
            // matching Read.
            var pairs = typeof(ConfigData).GetMethods()
                .Where(m => m.Name.StartsWith("Save") && m.GetParameters().Single().ParameterType == typeof(string))
                .Select(save => (save, read: typeof(ConfigData).GetMethod("Read" + save.Name.Substring(4))))
                .Where(p => p.read != null)
                .ToList();
            // More than 40 pairs are required, so a filter that finds too few methods fails
            // instead of passing on little.
            Assert.True(pairs.Count > 40);
            foreach (var (save, read) in pairs)
            {
                // Each save stores its own method name, so a Read that uses another key returns a
                // different name or a default, and the failure shows which pair is wrong.
                save.Invoke(new ConfigData(new Context()), new object[] { save.Name });
                Assert.Equal(save.Name, read.Invoke(new ConfigData(new Context()), null));
            }
        }

        [Fact]
        public void UnsetKeysGiveTheirDefaults()
        {
            ConfigData config = new ConfigData(new Context());
            // Unset keys give an empty string, false for a bool and an empty list.
            Assert.Equal("", config.ReadEmailID());
            Assert.False(config.ReadIsInsurance());
            Assert.Empty(config.ReadAMCList());
        }
    }
}
