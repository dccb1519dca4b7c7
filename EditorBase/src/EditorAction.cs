/*
 * Base for undoable editor commands: Do applies, Undo reverts, and Description and IconIndex label
 * the action in the history.
 */
namespace EditorBase
{
    public abstract class EditorAction
    {
        public abstract void Do();
        public abstract void Undo();
        public abstract string Description { get; }
        public virtual int IconIndex
        {
            get
            {
                return 0;
            }
        }
    }
}
