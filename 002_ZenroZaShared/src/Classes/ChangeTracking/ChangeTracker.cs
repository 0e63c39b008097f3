/*
 * Keeps one global undo/redo log: TrackChange appends IChange entries to a history list,
 * AddRestorePoint marks history positions as restore points, and Undo and Redo replay the entries
 * between the current point and the next point down or up. Start must run before any other call,
 * because the lists are only created there; Stop discards them. Tracking is off while Undo or Redo
 * replay entries, so changes raised by the replay itself are not logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZenroZa.Shared.Classes.ChangeTracking
{
    public static class ChangeTracker
    {
        private static int currentRestorePoint;
        private static List<IChange> history;
        private static bool isEnabled;
        private static List<int> restorePoints;

        public static void AddRestorePoint()
        {
            // Restore points are history counts and stay in ascending order, and a count already
            // marked is skipped. For example, after two tracked changes the point is 2, and it
            // becomes the current point.
            if (isEnabled && !restorePoints.Contains(history.Count))
            {
                restorePoints.Add(history.Count);
                currentRestorePoint = restorePoints.LastOrDefault();
            }
        }

        public static void Pause()
        {
            isEnabled = false;
        }

        public static void Redo()
        {
            isEnabled = false;

            // Because the points are ascending, the first match is the nearest later point. A
            // result of 0 means none was found, since every candidate is greater than the current
            // point.
            int redoToPoint = restorePoints.FirstOrDefault(p => p > currentRestorePoint);

            if (redoToPoint != default(int))
            {

                List<IChange> redoHistory = history
                    .Skip(currentRestorePoint)
                    .Take(redoToPoint - currentRestorePoint)
                    .ToList();

                foreach (IChange change in redoHistory)
                {
                    change.Redo();
                }

                currentRestorePoint = redoToPoint;
            }

            isEnabled = true;
        }

        public static void Resume()
        {
            isEnabled = true;
        }

        public static void Start()
        {
            history = new List<IChange>();
            restorePoints = new List<int>();
            isEnabled = true;
        }

        public static void Stop()
        {
            history = null;
            restorePoints = null;
            isEnabled = false;
        }

        public static void TrackChange(IChange change)
        {
            if (isEnabled)
            {
                // For example, with points [2,3], current point 2 and a history of 3, tracking a
                // new change removes the third entry and point 3, and then appends the new change
                // at position 2.
                if (currentRestorePoint < restorePoints.LastOrDefault() && currentRestorePoint < history.Count)
                {
                    //Clear history since last restore point - since the user has used undo to modify the history.
                    history.RemoveRange(currentRestorePoint, history.Count - currentRestorePoint);
                    restorePoints.RemoveAll(p => p > currentRestorePoint);
                }

                history.Add(change);
            }
        }

        public static void Undo()
        {
            isEnabled = false;

            // With no earlier point this gives 0, so every entry before the current point is
            // undone.
            int undoToPoint = restorePoints.LastOrDefault(p => p < currentRestorePoint);

            // The entries are undone newest first, so each one is reversed against the state that
            // followed it.
            List<IChange> reverseHistory = history
                .Skip(undoToPoint)
                .Take(currentRestorePoint - undoToPoint)
                .Reverse()
                .ToList();

            foreach (IChange change in reverseHistory)
            {
                change.Undo();
            }

            currentRestorePoint = undoToPoint;
            // Tracking ends up enabled even if Pause was called before the undo.
            isEnabled = true;
        }
    }
}
