/*
 * Keeps a bounded, linear history of snapshots of the chart's technical drawings for undo and
 * redo. CreateState records a deep-cloned snapshot after an edit, skips a snapshot equal to the
 * current one, and drops any redo branch. Undo and Redo move an index through the list and rebuild
 * the chart's object list from clones of the chosen snapshot.
 */
using System;
using System.Collections.Generic;
using RalreVel.TickerDrawing;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;


namespace ChartControl4
{
    public class UndoRedoManager
    {
        #region Properties
        /// <summary>
        /// Maximum number of snapshots kept. When it is exceeded the oldest is dropped, so at most
        /// 29 undo steps are available from the newest state.
        /// </summary>
        private const int HISTORY_SIZE = 30;

        private List<ChartState> History;
        /// <summary>
        /// Index in History of the state currently shown; -1 means the history is empty.
        /// </summary>
        private int currentState;
        /// <summary>
        /// Index of the last snapshot rather than the number of snapshots; it is -1 when History is
        /// empty.
        /// </summary>
        private int Count
        {
            get
            {
                return History.Count - 1;
            }
        }

        public TickerChartChartControl _Chart;
        #endregion

        #region Contructor

        public UndoRedoManager(TickerChartChartControl chart)
        {
            _Chart = chart;
            History = new List<ChartState>(HISTORY_SIZE);
            ClearAllStates();
        }
        #endregion

        #region Methods

        #region UNDO REDO

        /// <summary>
        /// Index 0 is the oldest snapshot, so undo is allowed only while an earlier one exists.
        /// </summary>
        public bool CanUndo()
        {
            return currentState > 0;
        }
        public bool CanRedo()
        {
            return currentState < Count;
        }

        public void Undo()
        {
            if (!CanUndo())
                return; //No more undo operations allowed.

            currentState--;
            ApplyState(History[currentState]);
        }

        public void Redo()
        {
            if (!CanRedo())
                return; //No more redo operations allowed.

            currentState++;
            ApplyState(History[currentState]);
        }
        #endregion

        #region STATE

        public void ClearAllStates()
        {
            History.Clear();
            currentState = -1;
        }

        Boolean _applyingState = false;

        /// <summary>
        /// Records the current drawings after an edit. Example: with states 0 to 2 and currentState
        /// at 1 after one undo, a new edit removes state 2, appends the new snapshot at index 2 and
        /// makes it current, so the undone step can no longer be redone.
        /// </summary>
        public void CreateState()
        {
             try
            {
                if (_applyingState)
                    return;

                ObjectCollection objs = GetCurrentObjects();

                if (currentState != -1)
                {
                    ChartState lastState = History[currentState];

                    // The two snapshots are compared through DrawingOperations.GenerateIndentity.
                    // Equal strings mean nothing changed, so no duplicate undo step is added.
                    String hash1 = DrawingOperations.GenerateIndentity(objs);
                    String hash2 = DrawingOperations.GenerateIndentity(lastState.Objects);

                    // if current state is the same as the last state
                    // ignore this state
                    if (string.Equals(hash1, hash2))
                    {
                        return;
                    }
                }

                ChartState nextState = new ChartState(objs);

                if (currentState < Count)
                {
                    int removeFrom = currentState + 1;
                    History.RemoveRange(removeFrom, Count - removeFrom + 1);
                }

                History.Add(nextState);

                // Dropping index 0 shifts every state down by one; currentState is then set to the
                // new last index.
                if (History.Count > HISTORY_SIZE)
                    History.RemoveAt(0);

                currentState = Count;
            }
            catch (Exception ex)
             {
                 Common.ServerLogger.ServerLogger.Instance.LogError(ex);
             }
        }

        /// <summary>
        /// Rebuilds the chart's object list from clones of the snapshot, so later edits on the
        /// chart do not alter the stored history. While the flag is set, CreateState ignores any
        /// call made as the list is replaced.
        /// </summary>
        private void ApplyState(ChartState lastState)
        {
            if (_applyingState)
                return;

            _applyingState = true;

            // clear the list
            _Chart.TickerChartControl_TechnicalDrawings.ObjectManager.Objects.Clear();

            // replace list items
            foreach (BaseObject obj in lastState.Objects)
            {
                _Chart.TickerChartControl_TechnicalDrawings.ObjectManager.AddObject(RalreVel.TickerDrawing.ObjectManager.MemoryCloneObject(obj));
            }

            _Chart.ChartNeedRedraw();
            _applyingState = false;
        }

        /// <summary>
        /// Deep-clones each current drawing so the snapshot does not share objects with the live
        /// chart.
        /// </summary>
        private ObjectCollection GetCurrentObjects()
        {
            ObjectCollection objs = new ObjectCollection();
            foreach (BaseObject obj in _Chart.TickerChartControl_TechnicalDrawings.ObjectManager.Objects)
                objs.Add(RalreVel.TickerDrawing.ObjectManager.MemoryCloneObject(obj));

            return objs;
        }
        #endregion
        #endregion
    }


    /// <summary>
    /// Holds one snapshot's collection of cloned drawings.
    /// </summary>
    public class ChartState
    {
        public ObjectCollection Objects { get; set; }
        public ChartState(ObjectCollection objects)
        {
            Objects = objects;
        }

    }
}
