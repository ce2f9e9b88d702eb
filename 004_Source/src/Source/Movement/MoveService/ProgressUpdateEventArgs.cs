/*
 * Carries progress data for a move or verify action: the action, the current item, the total
 * number of items and the elapsed time, all read-only once constructed.
 */
using System;

namespace Sage.Business.CRE
{
   /// <summary>
   /// Specify that a move (or verify) event has taken place.
   /// </summary>
   public sealed class ProgressUpdateEventArgs : EventArgs
   {
      /// <summary>
      /// No check ties itemBeingProcessed to totalNumberOfItems, and the values are stored as
      /// given.
      /// </summary>
      public ProgressUpdateEventArgs(MoveAction action, int itemBeingProcessed, int totalNumberOfItems, TimeSpan processTime)
      {
         _action = action;
         _itemBeingProcessed = itemBeingProcessed;
         _totalNumberOfItems = totalNumberOfItems;
         _processTime = processTime;
      }

      /// <summary>
      /// Used for an action with no progress to report: both counts are zero and the time is zero.
      /// </summary>
      public ProgressUpdateEventArgs(MoveAction action)
      {
         _itemBeingProcessed = 0;
         _totalNumberOfItems = 0;
         _processTime = new TimeSpan(0);
         _action = action;
      }

      public MoveAction MoveAction
      {
         get
         {
            return _action;
         }
      }

      public int ItemBeingProcessed
      {
         get
         {
            return _itemBeingProcessed;
         }
      }

      public int TotalNumberOfItems
      {
         get
         {
            return _totalNumberOfItems;
         }
      }

      public TimeSpan ProcessTime
      {
         get
         {
            return _processTime;
         }
      }

      private int _itemBeingProcessed;
      private int _totalNumberOfItems;
      private MoveAction _action;
      private TimeSpan _processTime = new TimeSpan(0);
   }
}
