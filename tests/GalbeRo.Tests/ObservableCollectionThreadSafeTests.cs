/*
 * Checks that ObservableCollectionThreadSafe raises CollectionChanged with the right action, items
 * and indexes for each change, and names itself as sender. It also checks that a handler added
 * twice runs once per change, and that changes made on another thread are reported. Each test
 * attaches a recorder through Watch before changing the list, so the recorded events follow the
 * order of the changes.
 */
using System.Collections.Generic;
using System.Threading;
using GalbeRo.ObjectModel;
using Xunit;

namespace GalbeRo.Tests
{
    public class ObservableCollectionThreadSafeTests
    {
        /// <summary>
        /// Attaches one handler that appends each sender and event args as they arrive, so the
        /// returned list and senders stay index-aligned.
        /// </summary>
        private static List<NotifyCollectionChangedEventArgs> Watch(ObservableCollectionThreadSafe<string> list, List<object> senders)
        {
            var seen = new List<NotifyCollectionChangedEventArgs>();
            list.CollectionChanged += (s, e) => { senders.Add(s); seen.Add(e); };
            return seen;
        }

        [Fact]
        public void AddRemoveReplaceAndClearRaiseTheirActions()
        {
            var list = new ObservableCollectionThreadSafe<string>();
            var senders = new List<object>();
            var seen = Watch(list, senders);

            list.Add("a");
            list.Add("b");
            // Replacing index 1 turns ["a","b"] into ["a","c"], so the Replace event carries old
            // "b", new "c" and index 1.
            list[1] = "c";
            // Removing "a" from ["a","c"] takes it from index 0, which is the index the Remove
            // event must report.
            list.Remove("a");
            list.Clear();

            Assert.Equal(5, seen.Count);
            Assert.All(senders, s => Assert.Same(list, s));

            Assert.Equal(NotifyCollectionChangedAction.Add, seen[1].Action);
            Assert.Equal(new object[] { "b" }, seen[1].NewItems);
            Assert.Equal(1, seen[1].NewStartingIndex);

            Assert.Equal(NotifyCollectionChangedAction.Replace, seen[2].Action);
            Assert.Equal(new object[] { "c" }, seen[2].NewItems);
            Assert.Equal(new object[] { "b" }, seen[2].OldItems);
            Assert.Equal(1, seen[2].OldStartingIndex);

            Assert.Equal(NotifyCollectionChangedAction.Remove, seen[3].Action);
            Assert.Equal(new object[] { "a" }, seen[3].OldItems);
            Assert.Equal(0, seen[3].OldStartingIndex);
            Assert.Null(seen[3].NewItems);

            Assert.Equal(NotifyCollectionChangedAction.Reset, seen[4].Action);
            Assert.Null(seen[4].NewItems);
            Assert.Empty(list);
        }

        [Fact]
        public void AHandlerAddedTwiceRunsOnceAndOneRemoveDetachesIt()
        {
            var list = new ObservableCollectionThreadSafe<int>();
            int calls = 0;
            NotifyCollectionChangedEventHandler handler = (s, e) => calls++;
            list.CollectionChanged += handler;
            // The same delegate is subscribed twice; the test expects one call per change, and
            // expects a single unsubscribe to leave none.
            list.CollectionChanged += handler;

            list.Add(1);
            Assert.Equal(1, calls);

            list.CollectionChanged -= handler;
            list.Add(2);
            Assert.Equal(1, calls);
        }

        [Fact]
        public void ChangesFromAnotherThreadAreRaisedWithTheirItems()
        {
            var list = new ObservableCollectionThreadSafe<string>();
            var senders = new List<object>();
            var seen = Watch(list, senders);

            var worker = new Thread(() => { list.Add("x"); list.RemoveAt(0); });
            worker.Start();
            // Join makes sure the worker's Add and RemoveAt, and the events they raise, have
            // finished before the asserts read the recorder.
            worker.Join();

            Assert.Equal(2, seen.Count);
            Assert.Equal(NotifyCollectionChangedAction.Add, seen[0].Action);
            Assert.Equal(new object[] { "x" }, seen[0].NewItems);
            Assert.Equal(NotifyCollectionChangedAction.Remove, seen[1].Action);
            Assert.Equal(new object[] { "x" }, seen[1].OldItems);
            Assert.Empty(list);
        }
    }
}
