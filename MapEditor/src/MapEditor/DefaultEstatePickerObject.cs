/*
 * Chooses an estate for a build-tree tag by its assignment: neutral or hostile tags get the
 * primary estate of that player.
 */
namespace MapEditor {
    class DefaultEstatePickerObject : BuildTreeView.IEstatePicker {

        public virtual Estate PickEstate(BuildTreeView.TagObject pTagObject) {
            switch (pTagObject.m_eEstateAssignment) {
                case MapEditor.BuildTreeView.EEstateAssignment.NEUTRAL:
                    return PlayerManager.Instance().GetNeutralPlayer().PrimaryEstate;
                case MapEditor.BuildTreeView.EEstateAssignment.HOSTILE:
                    return PlayerManager.Instance().GetHostilePlayer().PrimaryEstate;
            }
            // Any other assignment gets no estate, so callers must handle null.
            return null;
        }
    }
}
