/*
 * Sets up a score display on creation: it resets the scale, tints the icon and text with one fixed
 * color, and writes the progress percentage into the text. When the current score reaches the
 * best, it also starts pulse and flash sequences on the entity, the icon and the text.
 */
using DG.Tweening;
using Telretor;
using Telretor.Application;

namespace Telretor.Application.Misc
{
    public class DisplayScore : Entities.Entity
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
            Node_Scale.SetScale(this, 1);
            Node_Color.SetColor(icon, 1, 0.7254901960784313, 0, 1);
            // This check keeps the division safe: with a total of zero the text stays unset. For
            // example, 3 passed of 4 gives 75, and 2 of 3 gives 66.67, which the int cast
            // truncates to 66.
            if (controller.counter.data.progress.total > 0)
            {
                float percentage = 100f * controller.counter.data.progress.passed / controller.counter.data.progress.total;
                scoreText.SetData(new int[] { (int)percentage });
            }

            Node_Color.SetColor(scoreText, 1, 0.7254901960784313, 0, 1);
            // A tie with the best counts, but a current score of 0 never animates, even when the
            // best is also 0.
            if (controller.counter.data.score.current > 0 && controller.counter.data.score.current >= controller.counter.data.score.best)
            {
                Sequence(new Tween[]
                {
                    Tweener_Scale.Scale(this, 0.3, 1.1).SetEase(Ease.InOutSine),
                    Tweener_Scale.Scale(this, 0.3, 1).SetEase(Ease.InOutSine),
                    Tweener_Misc.Loops(this)
                });

                // Flashes the icon to 1,1,1,1 and then back to the color set above.
                icon.Sequence(new Tween[]
                {
                    Tweener_Color.Color(icon, 0.3, 1, 1, 1, 1).SetEase(Ease.InOutSine),
                    Tweener_Color.Color(icon, 0.3, 1, 0.7254901960784313, 0, 1).SetEase(Ease.InOutSine),
                    Tweener_Misc.Loops(icon)
                });

                scoreText.Sequence(new Tween[]
                {
                    Tweener_Color.Color(scoreText, 0.3, 1, 1, 1, 1).SetEase(Ease.InOutSine),
                    Tweener_Color.Color(scoreText, 0.3, 1, 0.7254901960784313, 0, 1).SetEase(Ease.InOutSine),
                    Tweener_Misc.Loops(scoreText)
                });
            }
        }
    }
}
