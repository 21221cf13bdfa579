/*
 * Fills one song entry from an Item. The title comes from the level at item.index, and at most one
 * of the status node and the stage number is shown.
 */
using Telretor.Application.Entities;
using Telretor.Application;
using Telretor.Entities;
using Telretor.Application.Misc;

namespace Telretor.Application.Misc
{
    public class DisplaySongElement : Entities.Entity
    {
        public Telretor.Entities.Text titleText;
        public Telretor.Entities.Text stageText;
        public Node statusNode;

        #region Methods

        public void Create(Item item)
        {
            base.Create(true);
            // Both optional children are removed first, so only the branch below decides which one
            // reappears.
            statusNode.Destroy(true);
            stageText.Destroy(true);
            titleText.Create(true);
            LevelData level = controller.controllers.songs.levels[item.index];
            titleText.SetData(new string[] { level.title });
            // Unlocked items show the status node. Locked STAGE items show their stage number, and
            // other locked items show only the title.
            if (item.state != Item.State.LOCKED)
            {
                statusNode.Create(true);
            }
            else
            if (item.category == Item.Category.STAGE)
            {
                stageText.Create(true);
                stageText.SetData(new int[] { item.stage });
            }
        }
        #endregion
    }
}
