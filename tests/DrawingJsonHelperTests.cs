/*
 * Checks that a second Write replaces the saved drawing list rather than adding to it, and that a
 * null list comes back from Read as null.
 */
using System.Collections.Generic;
using Xunit;

namespace AutoDWF.NET.Util.Tests
{
    public class DrawingJsonHelperTests
    {
        [Fact]
        public void WriteReplacesTheListThatReadGivesBack()
        {
            // If Write appended, this older entry would still show up in Read's result.
            DrawingJsonHelper.Write(new List<string> { "旧图纸.dwg" });
            var drawings = new List<string> { "总平面图.dwg", "B-2 立面.dwg" };
            DrawingJsonHelper.Write(drawings);
            Assert.Equal(drawings, DrawingJsonHelper.Read());
        }

        [Fact]
        public void ReadGivesNullForAFileHoldingNull()
        {
            DrawingJsonHelper.Write(null);
            Assert.Null(DrawingJsonHelper.Read());
        }
    }
}
