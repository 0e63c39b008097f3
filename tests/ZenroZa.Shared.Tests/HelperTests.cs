/*
 * Checks the shared helper extensions: stepping through and splitting lists, limiting numbers,
 * resetting timers, recognising chord lines and splitting text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using Xunit;
using ZenroZa.Shared.Classes.Conversion;
using ZenroZa.Shared.Classes.Extensions;

namespace ZenroZa.Shared.Tests
{
    public class HelperTests
    {
        [Fact]
        public void ListHelper_StepsAndSplits()
        {
            var list = new List<string> { "a", "b", "", "c" };
            Assert.Equal("b", list.Next("a"));
            Assert.Null(list.Next("c"));
            Assert.Equal("a", list.Previous("b"));
            Assert.Null(list.Previous("a"));
            // Split breaks the list at each blank entry and drops it, so a, b, "", c gives parts
            // of 2 and 1 items.
            Assert.Equal(new[] { 2, 1 }, list.Split(s => s == "").Select(p => p.Count));
            Assert.Single(new List<string> { "", "a" }.Split(s => s == "", true));
        }

        [Fact]
        public void NumberExtensions_LimitAndModulus()
        {
            Assert.Equal(10, 12.Limit(0, 10));
            Assert.Equal(0, (-3).Limit(0, 10));
            // A lower bound greater than the upper bound throws.
            Assert.Throws<Exception>(() => 5.Limit(10, 0));
            Assert.Equal(3, (-3).Modulus());
        }

        [Fact]
        public void TimerReset_RestartsOnlyWhenAsked()
        {
            // The one-minute interval keeps the timer from firing during the test, so only Reset
            // changes Enabled.
            using (var timer = new Timer(60000))
            {
                timer.Reset(true);
                Assert.False(timer.Enabled);
                timer.Reset();
                Assert.True(timer.Enabled);
            }
        }

        [Fact]
        public void TextHelpers_FindChordLinesAndSplitText()
        {
            Assert.True("G  D/F#  Em7  Bbmaj7 Csus4".IsChordLine());
            // A line that starts with "///" counts as a chord line whatever follows it.
            Assert.True("///anything".IsChordLine());
            Assert.False("Amazing grace".IsChordLine());
            Assert.True("x  X xx".IsChordXLine());
            // A chord mixed in makes a line not an x line.
            Assert.False("G x".IsChordXLine());

            Assert.Equal("ab     cd     e", "ab\tcd\te".ConvertTabsToSpaces());
            // The expected words come back in reverse order.
            Assert.Equal(new[] { "c", "b", "a" }, "a-b c".Split(c => !char.IsLetter(c)));
            // Two separators next to each other leave an empty part between them, so 1, 0, 0, 2
            // gives sizes 1, 0 and 1.
            Assert.Equal(new[] { 1, 0, 1 }, new[] { 1, 0, 0, 2 }.Split(i => i == 0).Select(p => p.Count()));
        }
    }
}
