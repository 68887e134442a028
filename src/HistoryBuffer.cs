/*
 * Keeps a fixed-size ring of undo and redo states, plus records of which ring slots were saved to
 * which file path. AddFirst must come before Add. Add writes after the current slot, discards any
 * forward states and, once the ring is full, overwrites the oldest. getPrevious and getNext move
 * historyI between begI and endI and update the availability flags, which ShowRestoreButtons turns
 * into the state of the back and forward buttons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Sugupuu
{
    /// <summary>
    /// Records that the state in ring slot hI was written to sPath; saved is false once a later
    /// save to the same path supersedes it.
    /// </summary>
    public class SavedHistoryItem
    {
        public int hI = 0;
        public string sPath = null;
        public bool saved = true;
    }

    public class HistoryBuffer<T> where T : new()
    {
        public List<SavedHistoryItem> savedHistoryIs = new List<SavedHistoryItem>();
        /// <summary>
        /// Pre-filled with capacity new T() values, so slots can be assigned by index without
        /// growing the list.
        /// </summary>
        private List<T> buffer = null;
        public int capacity { get; private set; } = 0;
        /// <summary>
        /// Moves by one per step with no modulo, so it keeps counting past capacity; with capacity
        /// 3, AddFirst plus four Adds gives historyI 1 and absHistoryI 4.
        /// </summary>
        public int absHistoryI { get; private set; } = -1;
        public bool previousAvailable { get; private set; } = false;
        public bool nextAvailable { get; private set; } = false;
        public bool currentAvailable { get; private set; } = false;
        public int historyI { get; private set; } = -1;
        /// <summary>
        /// begI is the slot of the oldest reachable state and endI the slot of the newest; both are
        /// -1 until AddFirst.
        /// </summary>
        public int begI { get; private set; } = -1;
        public int endI { get; private set; } = -1;

        public HistoryBuffer(int capacity)
        {
            // A ring of one slot could not hold a previous state as well as the current one.
            if (capacity <= 1)
                throw new ArgumentException("Peab olema vähemalt 2 ", "capacity");
            this.capacity = capacity;
            buffer = new List<T>();
            for (int bufI = 0; bufI < this.capacity; bufI++)
                buffer.Add(new T());
            begI = -1;
            endI = -1;
            historyI = -1;
            absHistoryI = -1;
            previousAvailable = false;
            nextAvailable = false;
            currentAvailable = false;
        }

        /// <summary>
        /// Restarts the history at slot 0 without clearing savedHistoryIs or the other slots.
        /// </summary>
        public void AddFirst(T firstVal)
        {
            buffer[0] = firstVal;
            historyI = 0;
            absHistoryI = 0;
            begI = 0; endI = 0;
            previousAvailable = false;
            nextAvailable = false;
            currentAvailable = true;
        }

        public void Add(T val)
        {
            if (!currentAvailable)
                throw new Exception("Algvariant peab olema juba lisatud!");
            historyI = (historyI + 1) % capacity;
            // Setting endI to the new slot discards any states that were ahead of the old
            // position.
            absHistoryI++; endI = historyI;
            buffer[historyI] = val;
            // On wrap-around the oldest state is overwritten, so begI advances; with capacity 3
            // and begI 0, the third Add lands on slot 0 and begI becomes 1.
            if (historyI == begI)
                begI = (begI + 1) % capacity;
            // Save records for the slot just overwritten are no longer valid.
            removeSavedStates();
            previousAvailable = true; nextAvailable = false; currentAvailable = true;
        }

        public bool getCurrent(out T result)
        {
            result = default(T);

            if (!currentAvailable)
                return false;
            else
            {
                result = buffer[historyI];
                return true;
            }
        }

        public bool getNext(out T result)
        {
            result = default(T);
            if (!nextAvailable)
                return false;
            else
            {
                historyI = (historyI + 1) % capacity;
                absHistoryI++;
                // Forward movement stops at endI, the newest state.
                nextAvailable = historyI != endI;
                previousAvailable = true;
                result = buffer[historyI];
                return true;
            }
        }

        public bool getPrevious(out T result)
        {
            result = default(T);
            if (!previousAvailable)
                return false;
            else
            {
                // Adding capacity keeps the value non-negative before the modulo; with historyI 0
                // and capacity 5 this gives 4.
                historyI = (capacity + historyI - 1) % capacity;
                absHistoryI--;
                nextAvailable = true;
                previousAvailable = historyI != begI;
                result = buffer[historyI];
                return true;
            }
        }

        /// <summary>
        /// For a non-empty path, every record for that path is first marked unsaved; a record for
        /// the same slot and path is then re-marked saved instead of adding a duplicate. An empty
        /// path always appends a new record.
        /// </summary>
        public void addSavedState(int sHI, string savePath)
        {
            if (savePath != "")
            {
                savedHistoryIs.Where(item => item.sPath == savePath).ToList().ForEach(item => item.saved = false);
                SavedHistoryItem unsavedItem = savedHistoryIs.Where(item => item.sPath == savePath && item.hI == sHI).FirstOrDefault();
                if (unsavedItem != null)
                {
                    unsavedItem.saved = true;
                    return;
                }
            }
            savedHistoryIs.Add(new SavedHistoryItem() { hI = sHI, sPath = savePath, saved = true });
        }

        public void removeSavedStates()
        {
            // Treats hI as a ring slot. When begI < endI it removes endI and everything after it,
            // and everything before begI. When the range wraps, it removes slots endI through
            // begI-1; for example begI 1 and endI 0 removes slot 0.
            savedHistoryIs.RemoveAll(x => endI > begI ? x.hI >= endI || x.hI < begI : x.hI >= endI && x.hI < begI);
        }

        public void ShowRestoreButtons(Form frm, Button bBtn, Button fBtn)
        {
            // Counts forward steps left to endI; with capacity 5, endI 1 and historyI 3 the count
            // is (5+1-3)%5 = 3. With capacity 2 the count is always 0.
            int availableAhead = (capacity > 2 ? (capacity + endI - historyI) % capacity : 0);
            fBtn.Text = "->" + (availableAhead == 0 ? "" : availableAhead.ToString());
            bBtn.Enabled = previousAvailable;
            bBtn.BackColor = previousAvailable ? System.Drawing.SystemColors.Highlight : System.Drawing.SystemColors.ControlDark;
            fBtn.Enabled = nextAvailable;
            fBtn.BackColor = nextAvailable ? System.Drawing.SystemColors.Highlight : System.Drawing.SystemColors.ControlDark;
        }
    }
}
