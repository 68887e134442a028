/*
 * Tests cover HistoryBuffer, a fixed-capacity ring of states with saved-file markers, and the
 * getFreeIndex list extension.
 */
using System.Collections.Generic;
using Xunit;

namespace Sugupuu.Tests
{
    public class HistoryTests
    {
        [Fact]
        public void TheRingKeepsTheLastCapacityStatesAndWraps()
        {
            // Capacity 3 with four states: the fourth wraps into slot 0, so historyI is 0, and
            // stepping back reaches states 2 and 1 but not the dropped state 0.
            var h = new HistoryBuffer<List<int>>(3);
            h.AddFirst(new List<int> { 0 });
            for (int i = 1; i <= 3; i++) h.Add(new List<int> { i });

            Assert.Equal(0, h.historyI);
            Assert.True(h.getPrevious(out var s2));
            Assert.Equal(2, s2[0]);
            Assert.True(h.getPrevious(out var s1));
            Assert.Equal(1, s1[0]);
            Assert.False(h.getPrevious(out _));
            Assert.True(h.getNext(out _));
            Assert.True(h.getNext(out var s3));
            Assert.Equal(3, s3[0]);
            Assert.False(h.getNext(out _));
        }

        [Fact]
        public void AddDropsTheRedoStatesAndTheirSavedMarkers()
        {
            var h = new HistoryBuffer<List<int>>(5);
            h.AddFirst(new List<int>());
            h.addSavedState(0, "a.xml");
            h.Add(new List<int>());
            h.addSavedState(1, "b.xml");
            h.getPrevious(out _);

            // Adding after a step back drops the state ahead and its saved marker at index 1; a
            // later marker for the same file as index 0 is expected to leave the earlier one
            // unsaved.
            h.Add(new List<int>());

            Assert.Equal(new[] { 0 }, h.savedHistoryIs.ConvertAll(x => x.hI));
            Assert.False(h.nextAvailable);
            h.addSavedState(1, "a.xml");
            Assert.Equal(new[] { false, true }, h.savedHistoryIs.ConvertAll(x => x.saved));
        }

        [Fact]
        public void CapacityBelowTwoIsRefused()
        {
            Assert.Throws<System.ArgumentException>(() => new HistoryBuffer<List<int>>(1));
        }

        [Theory]
        [InlineData(new int[0], -1, 0)]
        [InlineData(new[] { 3, 4 }, 10, 2)]
        [InlineData(new[] { 0, 1 }, 3, 2)]
        [InlineData(new[] { 0, 1, 2 }, 3, -1)]
        [InlineData(new[] { 0, 1 }, -1, 2)]
        public void GetFreeIndexGivesTheFreeSlotBesideTheTakenOnes(int[] taken, int limit, int free)
        {
            // No taken slots gives 0, a range filled up to the limit gives -1, and a limit of -1
            // still gives 2 after 0 and 1.
            Assert.Equal(free, new List<int>(taken).getFreeIndex(limit));
        }
    }
}
