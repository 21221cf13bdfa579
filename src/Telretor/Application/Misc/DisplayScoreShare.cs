/*
 * Holds icon and score text references, but each override only calls the base Entity method, so
 * those fields are not used here.
 */
using Telretor.Application;

namespace Telretor.Application.Misc
{
    public class DisplayScoreShare : Entities.Entity
    {
        [UnityEngine.Header("DisplayScore references")]
        public Node icon;
        public Telretor.Entities.Text scoreText;

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        protected override void OnCreate()
        {
            base.OnCreate();
        }

        protected override void Update()
        {
            base.Update();
        }
    }
}
