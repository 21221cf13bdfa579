/*
 * Shows the current level's title. Creation resets the scale and then fills the text through
 * OnUpdateData, which can be called again to refresh it.
 */
using Telretor;
using Telretor.Application.Entities;
using Telretor.Entities;
using Telretor.Application;

namespace Telretor.Application.Misc
{
    public class DisplaySong : Entities.Entity
    {
        [UnityEngine.Header("DisplaySong references")]
        public Telretor.Entities.Text titleText;

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        protected override void OnCreate()
        {
            base.OnCreate();
            Node_Scale.SetScale(this, 1);
            OnUpdateData();
        }

        public void OnUpdateData()
        {
            // Runs before GetCurrentLevel, so the lookup sees the refreshed indexes.
            controller.environment.UpdateIndexes();
            LevelData level = controller.controllers.songs.GetCurrentLevel();
            titleText.SetData(new string[] { level.title });
        }
    }
}
