using System;
using System.Collections;

namespace EditorBase
{
	public class EditorActionStack:IDisposable
	{
		public EventHandler StackModified;

		private Stack undoStack;		// The undo/redo stack
		private Stack undoneStack;	// The undone stack

		public EditorActionStack()
		{
			undoStack = new Stack();
			undoneStack = new Stack();
		}

		//actually free up memory
		private void FreeStacks()
		{
			IDisposable disposableUndo = undoStack as IDisposable;
			if (disposableUndo != null)
				disposableUndo.Dispose();
			IDisposable disposableUndone = undoneStack as IDisposable;
			if (disposableUndone != null)
				disposableUndone.Dispose();
		}

		// Do an action with the Do() function, and place it on the undo stack
		public void Do(EditorAction pAction)
		{
			// The action runs before it is recorded, so if Do throws, neither stack changes.
			pAction.Do();
			undoStack.Push(pAction);
			// A new action makes every undone action obsolete, so the redo list is emptied.
			undoneStack.Clear();
			if (StackModified != null)
				StackModified(this,new EventArgs());
		}

		// Undo an action with Undo(), and move it to the undone stack
		public void Undo()
		{
			// With nothing to undo, this does nothing and raises no notification.
			if (undoStack.Count > 0)
			{
				EditorAction action = undoStack.Pop() as EditorAction;
				action.Undo();
				undoneStack.Push(action);
				if (StackModified != null)
					StackModified(this,new EventArgs());
			}
		}

		// Redo an action with Do(), and push it back on the undo stack
		public void Redo()
		{
			// With nothing to redo, this does nothing and raises no notification.
			if (undoneStack.Count > 0)
			{
				// Entries placed through the properties must be EditorAction objects, or this cast
				// yields null.
				EditorAction action = undoneStack.Pop() as EditorAction;
				action.Do();
				undoStack.Push(action);
				if (StackModified != null)
					StackModified(this,new EventArgs());
			}
		}

		// Properties to read or change the stacks
		public Stack Stack
		{
			set {undoStack = value;}
			get {return undoStack;}
		}
		public Stack UndoneStack
		{
			set {undoneStack = value;}
			get {return undoneStack;}
		}

		// Impliment the IDisposable pattern for notifying when the stack memory can be freed
		protected virtual void Dispose(bool pDisposing)
		{
			if (pDisposing)
				FreeStacks();
			else
				System.GC.KeepAlive(this);
		}

		// Triggers the execution of Dispose
		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
	}
}
