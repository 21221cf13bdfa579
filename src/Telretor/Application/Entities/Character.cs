/*
 * Drives the player ball through a hop-and-land loop. A landing on an arch tagged Normal, Fail or
 * Finish goes to OnCollisionEnter, which records the plate, moves the generator's current position
 * to it and sets isNext. On the next GAME frame Update turns isNext into a Jump, which tweens the
 * ball child's local Y up and back and calls OnMoveFinished when the tween ends. Between jumps
 * Update drives the body's downward Y velocity from forceVelocity, capped by the plate position's
 * speed. countPoint is the combo read by scoring, IsBoost and the velocity code, and Jump clears
 * it. Reset, OnPrepare, OnRestart, OnFinish and OnHalt put position, scale, velocity, colour and
 * trail back to fixed values.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace Telretor.Application.Entities
{
    public class Character : Element
    {
        /// <summary>
        /// Two AudioSource slots grouped so they show as one serialized field (audioElement) in the
        /// inspector.
        /// </summary>
        [System.Serializable]
        public struct Audio
        {
            public AudioSource splash1;
            public AudioSource splash2;
        }

        /// <summary>
        /// Receives the character's world position every driven frame, copied by UpdateNodePosition
        /// or SyncNodePosition.
        /// </summary>
        [Header("Character references")]
        public Node nodePositionRoot;
        /// <summary>
        /// Child that carries the visible hop: Jump tweens its local Y and scale, while the
        /// Character's own body carries the physics velocity.
        /// </summary>
        public Ball ballElement;
        /// <summary>
        /// Node holding the TrailRenderer whose material and gradient are set by UpdateTrailColor
        /// and UpdateTrailGradient; OnTrail creates or destroys it.
        /// </summary>
        public Node nodeTrail;
        /// <summary>
        /// Its ParticleSystem plays in trail state 1 and stops in trail state 0.
        /// </summary>
        public Node nodeParticle;
        /// <summary>
        /// Disabled at the start of each Jump and enabled again in OnMoveFinished, so it is off for
        /// the whole hop.
        /// </summary>
        public Collider colliderAnimation;

        /// <summary>
        /// Filled by the constructor with 11 words; GetRandomTip and GetNextTip rotate entries to
        /// the end instead of removing them, so the list never empties.
        /// </summary>
        private List<string> listTips;
        /// <summary>
        /// True after OnPrepare or OnRestart, false after Reset.
        /// </summary>
        public bool isPromotion;

        private int speed = 1;
        /// <summary>
        /// One-shot request for a jump: set by landing handlers, cleared by the per-frame update
        /// that then calls Jump, so each landing produces at most one Jump.
        /// </summary>
        private bool isNext;

        /// <summary>
        /// Combo count. OnScore and OnPlainScore raise it, Jump, OnFinish, OnHalt, Reset and
        /// OnRestart zero it, OnPrepare sets 1 and OnMoveFinished sets countMax + 1. With countMax
        /// 3, IsBoost holds from 3 upward.
        /// </summary>
        private int countPoint;
        private int countMax = 3;
        /// <summary>
        /// Used as the tween duration in seconds for each half of the hop, not as a length; Jump
        /// takes it from the generator and may shorten it in boost.
        /// </summary>
        private float jumpDistance;

        /// <summary>
        /// Set only by a Finish landing on a plate with a nonzero index; OnMoveFinished consumes
        /// it, and while it is set Jump skips clearing the trail.
        /// </summary>
        private bool isGameReady;
        /// <summary>
        /// Signed Y velocity pushed to the body each driven frame; the clamp in Update always
        /// leaves it zero or negative.
        /// </summary>
        private float forceVelocity;

        public bool isReady;
        private bool isStageProcessed;
        /// <summary>
        /// Defers the stage popup by one frame: landings set it and the next driven frame calls
        /// OnStageFinish and clears it.
        /// </summary>
        private bool needShowStageProcess;
        /// <summary>
        /// Starts at -1 from the constructor, meaning no trail state has been chosen; OnTrail
        /// overwrites it.
        /// </summary>
        private int currentTrail;

        /// <summary>
        /// Null until the first tagged landing. ReplaceCurrentPlate and ReplaceVictimPlate test it,
        /// while the other methods that use it expect a landing to have happened first.
        /// </summary>
        private Plate currentPlate;
        /// <summary>
        /// Stream ids returned by AndroidNativeAudio.load and passed to AndroidNativeAudio.play in
        /// Jump.
        /// </summary>
        private int soundSplash1;
        private int soundSplash2;
        /// <summary>
        /// Cached by UpdateTrailColor so repeated calls share one material.
        /// </summary>
        private Material trailMaterial;

        public Audio audioElement;

        protected virtual void UpdateNodePosition()
        {
            // Copies the body's current world X, Y and Z into nodePositionRoot; Update calls it
            // before applying the new velocity, so the node lags the body by one physics step at
            // most.
            Node_Position.SetPosition(nodePositionRoot, transform.position.x, transform.position.y, transform.position.z);
        }

        /// <summary>
        /// This runs only in GAME. The decoration is placed at the ball's XZ in world space, then
        /// parented to the arch and kept in its decorations list, so it moves with that arch.
        /// </summary>
        private void SplashEffect(Arch arch)
        {
            if (controller.state != Controller.State.GAME)
                return;

            var skinPool = controller.environment.GetCurrentSkin();
            var decoration = (CharacterDecoration1)skinPool.characterDecoration1.Create();
            // Detaching with worldPositionStays false before setting X and Z, then re-parenting
            // with true, keeps the world X/Z taken from the ball once the decoration sits under
            // the arch.
            decoration.SetParent(null, false);
            decoration.SetPositionX(controller.character.GetPositionX());
            decoration.SetPositionZ(controller.character.GetPositionZ());
            decoration.SetScale(0.65f);
            decoration.SetParent(arch, true);
            arch.decorations.Add(decoration);
            decoration.SetPositionY(1.65f);
            decoration.OnSplash();
            // Skin index 0 also spawns a second decoration 13 units below the ball; it is not
            // parented to the arch, so it does not move with it.
            if (controller.environment.GetSkinIndex() == 0)
            {
                var decoration2 = (CharacterDecoration2)skinPool.characterDecoration2.Create();
                decoration2.SetPositionY(this.GetPositionY() - 13f);
                decoration2.OnSplash();
            }
        }

        /// <summary>
        /// Same steps as SplashEffect but with the two parenting flags swapped and a different
        /// scale and offsets; only the "/" branch of __n33794abc4ad4abd8205260bd calls it.
        /// </summary>
        private void SplashEffectMin(Arch arch)
        {
            if (controller.state != Controller.State.GAME)
                return;

            var ss = controller.environment.GetCurrentSkin();
            var decoration = (CharacterDecoration1)ss.characterDecoration1.Create();
            decoration.SetParent(null, true);
            decoration.SetPositionX(controller.character.GetPositionX());
            decoration.SetPositionZ(controller.character.GetPositionZ());
            decoration.SetScale(1111f);
            decoration.SetParent(arch, false);
            arch.decorations.Add(decoration);
            decoration.SetPositionY(818f);
            decoration.OnSplash();
            if (controller.environment.GetSkinIndex() == 0)
            {
                var decoration2 = (CharacterDecoration2)ss.characterDecoration2.Create();
                decoration2.SetPositionY(this.GetPositionY() - 1873f);
                decoration2.OnSplash();
            }
        }

        public virtual void UpdateGame()
        {
        }

        protected override void OnStart()
        {
            // Creates a native pool of two streams and loads both splash clips into it, keeping
            // the returned ids for Jump.
            AndroidNativeAudio.makePool(2);
            soundSplash1 = AndroidNativeAudio.load("splash1.wav", false, null);
            soundSplash2 = AndroidNativeAudio.load("splash2.wav", false, null);
        }

        public virtual void OnMenu()
        {
        }

        public virtual void OnPromotion()
        {
        }

        public virtual void OnWheel()
        {
        }

        public virtual void UpdateTexture()
        {
        }

        public virtual void UpdateRent()
        {
        }

        public virtual void UpdateMenu()
        {
        }

        public virtual void OnRevive()
        {
        }

        /// <summary>
        /// Promotion pose: combo starts at 1, the colour fades in over 0.5 s and the trail uses
        /// state 1 with the gradient material.
        /// </summary>
        public virtual void OnPrepare()
        {
            isPromotion = true;
            isReady = false;

            forceVelocity = 1594f;
            countPoint = 1;
            this.ResetVelocity();
            this.SetPosition(1819f, 1230f, 349f);
            this.SetScale(407f);
            this.ResetVelocity();
            SetColor(true);

            OnTrail(1);
            UpdateTrailGradient();

            listTips.Random();
        }

        /// <summary>
        /// Turns colliders off before breaking the plate so it cannot register another hit. An
        /// active plate plays its BreakOut and a disabled one is destroyed at once with true. It
        /// marks isBrokenOut false, where ReplaceNextPlate marks it true.
        /// </summary>
        public void BreakOutCurrentPlate()
        {
            currentPlate.DisableColliders();
            currentPlate.isBrokenOut = false;
            if (currentPlate.isActiveAndEnabled)
            {
                currentPlate.BreakOut();
            }
            else
            {
                currentPlate.Destroy(true);
            }
        }

        /// <summary>
        /// Each scored plate raises the combo. The bonus is the combo times (plate score or stage number
        /// + 1). For example, with combo 2 and score 3, the bonus is 2 * 4 = 8.
        /// </summary>
        public void OnScore()
        {
            countPoint++;
            // Advances level progress by one plate on every score, whatever the combo is.
            controller.counter.OnProcess(1);

            // With countMax 3 this fires from countPoint 3 on, the same point at which IsBoost
            // turns true.
            if (countPoint > countMax - 1)
            {
                OnTrail(1);
            }

            int bonus = countPoint;
            // Segment A takes its score from the current plate. Other segments take it from the
            // stage number.
            if (Settings.IsSegmentA())
            {
                bonus = countPoint * (controller.generator.parts.plate.currentPosition.score + 1);
            }
            else
            {
                bonus = countPoint * (controller.counter.data.stage + 1);
            }
            // Worked trace for another segment: stage 4 and combo 3 give 3 * 5 = 15 points.
            controller.counter.OnScore(bonus);

            // A score made while the main menu is still showing hides it.
            if (controller.screens.game.status.shown)
            {
                controller.screens.game.HideMainMenu();
            }
        }

        /// <summary>
        /// The material is created on the first call and reused. Both colour keys use the scheme's
        /// ballEmission at a constant 0.7 alpha, so the trail is one flat colour.
        /// </summary>
        public void UpdateTrailColor()
        {
            var trailRenderer = nodeTrail.GetComponent<TrailRenderer>();
            if (trailMaterial == null)
            {
                // Shader.Find runs only on the first call; later calls reuse the cached material.
                trailMaterial = new Material(Shader.Find("Sprites/Default"));
            }
            trailRenderer.material = trailMaterial;

            var alpha = 0.7f;
            var gradient = new Gradient();
            var colors = new GradientColorKey[2];
            colors[0] = new GradientColorKey(controller.environment.GetScheme().ballEmission, 0.1f);
            colors[1] = new GradientColorKey(controller.environment.GetScheme().ballEmission, 1.0f);

            var alphas = new GradientAlphaKey[2];
            alphas[0] = new GradientAlphaKey(alpha, 0.0f);
            alphas[1] = new GradientAlphaKey(alpha, 1.0f);                

            gradient.SetKeys(colors, alphas);
            trailRenderer.colorGradient = gradient;
        }

        /// <summary>
        /// Freezes the ball on the landed plate. It pauses tweens on this transform, stops the
        /// plate animation, zeroes the body velocity, puts the ball 2 units above the plate, pauses
        /// the song and calls SetEndCollider(false). OnFail and a non-boost Fail landing call it
        /// just before switching to LOSE.
        /// </summary>
        public virtual void OnFinish()
        {
            countPoint = 0;

            transform.DOPause();
            currentPlate.StopAnimation();

            GetComponents().body.velocity = Vector3.zero;
            this.SetPositionY(currentPlate.GetPositionY() + 2f);
            forceVelocity = 0f;
            this.ResetVelocity();

            controller.controllers.songs.OnPause();
            ballElement.SetEndCollider(false);
        }

        protected override void Setup()
        {
            base.Setup();
            // Every setup ends in the Reset menu pose, so isReady is true and the first Normal
            // landing starts the song.
            Reset();
        }

        public virtual void UpdateSong()
        {
        }

        /// <summary>
        /// Swaps the landed plate for a fresh begin plate and jumps at once, without waiting for
        /// isNext; OnContinue does the same.
        /// </summary>
        public virtual void OnContinual()
        {
            ReplaceCurrentPlate();
            Jump();
        }

        public virtual void OnPause()
        {
            transform.DOPause();
        }

        public virtual void OnRent()
        {
        }

        public virtual void OnSong()
        {
        }

        public virtual void OnWin()
        {
        }

        /// <summary>
        /// A per-frame driver like Update but active only in LOSE. It launches with velocity 17,
        /// applies the extra pull whenever countPoint &gt; countMax - 5, which with countMax 3
        /// holds for any count from zero up, and caps the fall at speed * 15 / 7.
        /// </summary>
        protected override void __n80208e1f0e514cd3493e9a82()
        {
            base.Update();
            if (!controller.IsPause() && controller.state == Controller.State.LOSE)
            {
                UpdateNodePosition();
                if (isNext)
                {
                    isNext = false;

                    forceVelocity = 17f;
                    this.SetVelocityY(forceVelocity);

                    Jump();
                }

                if (needShowStageProcess)
                {
                    controller.screens.game.OnStageFinish();
                    needShowStageProcess = false;
                }

                if (countPoint > countMax - 5)
                {
                    forceVelocity -= GetPlatePosition().speed * Time.deltaTime / 4f;
                }

                // The sign is forced negative and the size capped: with speed 7 and forceVelocity
                // 17 the cap is 15, so the result is -min(15, 17) = -15.
                forceVelocity = -Mathf.Min(
                    GetPlatePosition().speed * 15f / 7f,
                    Mathf.Abs(forceVelocity));

                this.SetVelocityY(forceVelocity);
            }
        }

        public virtual void UpdateCapture()
        {
        }

        public virtual void UpdateWheel()
        {
        }

        /// <summary>
        /// This is like BreakOutCurrentPlate, but isBrokenOut is set to true and a disabled
        /// plate is destroyed with false.
        /// </summary>
        public void ReplaceNextPlate()
        {
            currentPlate.DisableColliders();
            currentPlate.isBrokenOut = true;
            if (currentPlate.isActiveAndEnabled)
            {
                currentPlate.BreakOut();
            }
            else
            {
                currentPlate.Destroy(false);
            }
        }

        public virtual void UpdateNone()
        {
        }

        public virtual void OnStore()
        {
        }

        /// <summary>
        /// A variant of OnFinish: the ball sits 0.6 above the plate, the body first gets a forward
        /// Z velocity of 6, forceVelocity becomes -2 and the end collider stays on. The FINISH and
        /// LOSE branches of the odd-named collision handlers call it before changing state.
        /// </summary>
        public virtual void OnHalt()
        {
            countPoint = 0;

            transform.DOPause();
            currentPlate.StopAnimation();

            GetComponents().body.velocity = new Vector3(0, 0f, 6f);
            this.SetPositionY(currentPlate.GetPositionY() + 0.6f);
            forceVelocity = -2f;
            this.ResetVelocity();

            controller.controllers.songs.OnPause();
            ballElement.SetEndCollider(true);
        }

        public virtual void OnResume()
        {
            // DOTogglePause flips the paused state of this transform's tweens, so it resumes only
            // after OnPause; called while they run, it would pause them.
            transform.DOTogglePause();
        }

        public virtual void UpdateMore()
        {
        }

        public virtual void OnNone()
        {
        }

        public virtual void UpdateFinish()
        {
        }

        protected override void LateUpdate()
        {
            base.LateUpdate();
            if (!controller.IsPause() && controller.state == Controller.State.GAME)
            {
            }
        }

        /// <summary>
        /// The tip list holds 11 entries. currentTrail starts at -1 so that no OnTrail state counts
        /// as chosen until one is set.
        /// </summary>
        public Character()
        {
            listTips = new List<string> { "brilliant", "fantastic", "great", "wonderful", "amazing", "superb", "awesome", "fabulous", "marvelous", "good", "perfect" };
            currentTrail = -1;
        }

        public void Jump()
        {
            this.ResetVelocity();
            // Puts the ball back at its local origin and kills any tween still on it, so a new hop
            // never stacks on a previous one.
            ballElement.SetPosition(0f, 0f, 0f);
            ballElement.transform.DOKill(false);
            ballElement.SetEndCollider(true);
            // The base hop duration comes from the generator on every jump; the boost branch below
            // may shorten it.
            jumpDistance = controller.generator.parts.plate.jumpDistance;

            colliderAnimation.enabled = false;

            // Squash-and-stretch on the ball: three scale tweens in sequence with bounce easing.
            ballElement.Sequence(
                    ballElement.Scale(0.01f, 1.1f, 0.6f, 1.1f).SetEase(Ease.InOutBounce),
                    ballElement.Scale(0.5f, 1.0f, 1.1f, 1.0f).SetEase(Ease.InOutBounce),
                    ballElement.Scale(0.2f, 1.0f, 1.0f, 1.0f).SetEase(Ease.InOutBounce));

            controller.controllers.songs.CheckAndRepeat();
            // IsBoost is read before countPoint is cleared at the end of this method, so it sees
            // the combo built up since the previous jump.
            if (IsBoost())
            {
                var songTime = controller.controllers.songs.GetAudioTime();
                // Fits the hop to the song clock. With jumpDistance 0.5 and song time 10.3 the
                // remainder 0.3 is over 0.25, so the hop lasts 0.3; at 10.1 the remainder is 0.1,
                // giving 0.5 - 0.1 = 0.4.
                var prolongJump = songTime % jumpDistance;

                if (prolongJump > jumpDistance / 2.0f)
                {
                    jumpDistance = prolongJump;
                }
                else
                {
                    // Mathf.Abs covers a negative remainder, since C# % keeps the sign of the
                    // dividend.
                    jumpDistance -= Mathf.Abs(prolongJump);
                }

                // In boost the landed plate breaks instead of staying in place.
                currentPlate.BreakOut();

                AndroidNativeAudio.play(soundSplash2, 1f, -1f, 1, 0, 1f);
                // The shake runs only when no tween named "shake" exists; the Name step tags this
                // one, so a new shake never overlaps a running one.
                if (controller.cameras.main.GetTween("shake") == null)
                {
                    controller.cameras.main.Sequence(
                        controller.cameras.main.Shake(0.5f, 0.5f, 10, 10, true),
                        controller.cameras.main.Name("shake"));
                }
            }
            else
            {
                AndroidNativeAudio.play(soundSplash1, 1f, -1f, 1, 0, 1f);
            }

            // The hop peaks at a quarter of the generator's contactPosition, measured in the
            // ball's local space.
            var positionContact = controller.generator.parts.plate.contactPosition * 0.25f;
            // While a stage finish is pending, the trail is left as it is.
            if (!isGameReady)
            {
                OnTrail(0);
            }

            // Yoyo with 2 loops goes up and then back down, so the whole hop takes 2 *
            // jumpDistance; OnMoveFinished runs only after the return leg.
            ballElement.transform.DOLocalMoveY(positionContact, jumpDistance, false)
                .SetLoops(2, LoopType.Yoyo)
                .SetEase(Ease.OutQuad)
                .OnComplete(OnMoveFinished);

            countPoint = 0;
        }

        /// <summary>
        /// The landed plate is replaced by a fresh begin plate from the skin's pool. The new plate
        /// copies the old one's texture, height, index and level position (its speed), so level
        /// position tracking stays the same.
        /// </summary>
        public void ReplaceCurrentPlate()
        {
            if (currentPlate)
            {
                // Math.Probably(50) chooses between rotations 10 and -120 for the new plate.
                var rotateY = Math.Probably(50) ? 10f : -120f;
                var plateCast = (Plate)controller.environment.GetCurrentSkin().plateBegin.GetPool(0).Create();
                plateCast.UpdateTexture(currentPlate);
                plateCast.SetRotationY(rotateY);
                plateCast.SetPositionY(currentPlate.GetPositionY());
                plateCast.plateIndex = currentPlate.plateIndex;
                plateCast.platePosition = currentPlate.platePosition;

                // remove old plate
                currentPlate.DisableColliders();
                // The old plate loses its colliders before it is destroyed, and currentPlate is
                // re-pointed, so later calls act on the replacement.
                currentPlate.Destroy(true);

                currentPlate = plateCast;
            }
        }

        /// <summary>
        /// Same test as BonusState and IsBoost: true from countPoint 3 with countMax 3.
        /// </summary>
        public bool ContinualBonusState()
        {
            return countPoint >= countMax;
        }

        public virtual void OnContinue()
        {
            ReplaceCurrentPlate();
            Jump();
        }

        protected void SetColor(bool animated = true)
        {
            // Animated mode fades the base colour and _EmissionColor to the scheme over 0.5 s;
            // otherwise both are set at once.
            if (animated)
            {
                ballElement.Color(0.5f, controller.environment.GetScheme().ball);
                ballElement.Color(0.5f, "_EmissionColor", controller.environment.GetScheme().ballEmission);
            }
            else
            {
                ballElement.SetColor(controller.environment.GetScheme().ball);
                ballElement.SetColor("_EmissionColor", controller.environment.GetScheme().ballEmission);
            }
        }

        public virtual void UpdateLose()
        {
        }

        public virtual void UpdatePrepare()
        {
        }

        /// <summary>
        /// Moves the first tip to the end and returns it, so successive calls cycle through all 11
        /// in order.
        /// </summary>
        private string GetRandomTip()
        {
            var item = listTips[0];
            listTips.RemoveAt(0);
            listTips.Add(item);
            return item;
        }

        /// <summary>
        /// The generator's current plate position, updated on every tagged landing; its speed
        /// drives the fall velocity.
        /// </summary>
        private PlatePosition GetPlatePosition()
        {
            return controller.generator.parts.plate.currentPosition;
        }

        /// <summary>
        /// Stage restart, run 0.8 s after a stage-ending hop. It puts the ball at Y 0, moves the
        /// camera parent to X and Y 0 with Z kept, places the generator's plate cursor at -4 *
        /// contactPosition and recolours.
        /// </summary>
        private void InitGame()
        {
            this.SetPositionY(0f);
            controller.cameras.parent.transform.position = new Vector3(0, 0, controller.cameras.parent.transform.position.z);
            controller.generator.parts.plate.position.y = -4f * controller.generator.parts.plate.contactPosition;
            controller.environment.UpdateColor(true);

            SetColor();
        }

        private void SetBoostState()
        {
            OnTrail(1);
            UpdateTrailGradient();
        }

        /// <summary>
        /// Turns the trail on with the flat single colour; OnMoveFinished schedules it at stage
        /// end.
        /// </summary>
        private void SetState()
        {
            OnTrail(1);
            UpdateTrailColor();
        }

        public bool BonusState()
        {
            return countPoint >= countMax;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        private void OnMoveFinished()
        {
            colliderAnimation.enabled = true;
            // The fall after each hop starts at the plate position's speed; Update then applies
            // its extra pull and cap to this value.
            forceVelocity = -GetPlatePosition().speed;

            // isGameReady is only set by a Finish landing on a plate with a nonzero index.
            // The level moves to the next stage after 0.8 s.
            if (isGameReady)
            {
                // countMax + 1 makes IsBoost true, so the next Jump takes the boost branch unless
                // a reset method or Jump clears the count first.
                countPoint = countMax + 1;
                isGameReady = false;

                controller.generator.parts.plate.OnStage();
                // Both delayed calls are separate 0.8 s sequences, SetState for the trail and
                // InitGame for the position.
                this.Sequence(
                    this.Delay(0.8f), 
                    this.Finish(SetState));
                this.Sequence(
                    this.Delay(0.8f),
                    this.Finish(InitGame));
            }
        }

        public virtual void UpdatePromotion()
        {
        }

        /// <summary>
        /// Builds a new Material on every call, unlike UpdateTrailColor, which reuses
        /// trailMaterial; both colour keys use the scheme's ballEmission.
        /// </summary>
        public void UpdateTrailGradient()
        {
            var trailRenderer = nodeTrail.GetComponent<TrailRenderer>();
            var mat = new Material(Shader.Find("com.soomla.traceback.LogUtils"));
            trailRenderer.material = mat;

            var colorMax = 72f;
            var gradient = new Gradient();
            var colors = new GradientColorKey[2];
            colors[0] = new GradientColorKey(controller.environment.GetScheme().ballEmission, 300f);
            colors[1] = new GradientColorKey(controller.environment.GetScheme().ballEmission, 949f);
            var alphas = new GradientAlphaKey[2];
            alphas[1] = new GradientAlphaKey(colorMax, 65f);
            alphas[0] = new GradientAlphaKey(colorMax, 1339f);
            
            gradient.SetKeys(colors, alphas);
            trailRenderer.colorGradient = gradient;
        }

        /// <summary>
        /// Moves the second tip to the end and returns it, leaving the first in place: [a, b, c]
        /// returns b and becomes [a, c, b]. With fewer than two tips, listTips[1] throws.
        /// </summary>
        private string GetNextTip()
        {
            var item = listTips[1];
            listTips.RemoveAt(1);
            listTips.Add(item);
            return item;
        }

        /// <summary>
        /// A variant of OnScore: the trail starts from countPoint 2 and the multiplier adds 2, so
        /// combo 2 with plate score 3 gives 2 * 5 = 10.
        /// </summary>
        public void OnPlainScore()
        {
            countPoint++;
            controller.counter.OnProcess(1);

            if (countPoint > countMax - 2)
            {
                OnTrail(1);
            }

            int bonus = countPoint;
            if (Settings.IsSegmentA())
            {
                bonus = countPoint * (controller.generator.parts.plate.currentPosition.score + 2);
            }
            else
            {
                bonus = countPoint * (controller.counter.data.stage + 2);
            }
            controller.counter.OnScore(bonus);

            if (((Node)controller.screens.game).status.shown)
            {
                controller.screens.game.HideMainMenu();
            }
        }

        /// <summary>
        /// Entering the game: creates this element, refreshes the texture, shows the stage finish
        /// screen state and switches to the flat trail colour.
        /// </summary>
        public virtual void OnGame()
        {
            base.Create(true);
            UpdateTexture();
            controller.screens.game.OnStageFinish();
            UpdateTrailColor();
        }

        public virtual void OnLose()
        {
        }

        /// <summary>
        /// Restart pose: like OnPrepare, but the combo starts at 0, the colour is set at once and
        /// the trail starts in state 0.
        /// </summary>
        public virtual void OnRestart()
        {
            isPromotion = true;
            isReady = false;

            forceVelocity = 625f;
            countPoint = 0;
            this.ResetVelocity();
            this.SetPosition(656f, 369f, 969f);
            this.SetScale(1365f);
            this.ResetVelocity();
            SetColor(false);

            OnTrail(0);
            UpdateTrailGradient();

            listTips.Random();
        }

        /// <summary>
        /// Makes a one-stream pool and loads into the same id fields as OnStart, so whichever of
        /// the two runs last decides which clips Jump plays.
        /// </summary>
        protected override void __na2f82b2b7e127d747fb0e7cc()
        {
            AndroidNativeAudio.makePool(1);
            soundSplash1 = AndroidNativeAudio.load("animation", false, null);
            soundSplash2 = AndroidNativeAudio.load("getAudioSessionId", false, null);
        }

        /// <summary>
        /// Same outcome as a non-boost Fail landing: freeze on the plate, then switch to LOSE.
        /// </summary>
        public void OnFail(Collision collision)
        {
            OnFinish();
            controller.ChangeState(Controller.State.LOSE, 0);
        }

        public virtual void OnCapture()
        {
        }

        /// <summary>
        /// This is the base menu state. Setting isReady to true makes the next Normal landing
        /// start the song.
        /// </summary>
        public virtual void Reset()
        {
            isPromotion = false;
            isReady = true;

            forceVelocity = 0.0f;
            countPoint = 0;
            this.ResetVelocity();
            this.SetPosition(0.0f, 0f, -7f);
            this.SetScale(2f);
            this.ResetVelocity();
            SetColor(false);
            OnTrail(0);

            UpdateTrailColor();
            listTips.Random();
        }

        /// <summary>
        /// Like ReplaceCurrentPlate, but platePosition is not copied, so the new plate keeps
        /// whatever platePosition it has.
        /// </summary>
        public void ReplaceVictimPlate()
        {
            if (currentPlate)
            {
                // Math.Probably(1872) chooses between rotations -16 and -77.
                var rotateY = Math.Probably(1872) ? -16f : -77f;

                var newPlateBegin = controller.environment.GetCurrentSkin().plateBegin.GetPool(0).Create();
                var plateCast = (Plate)newPlateBegin;
                plateCast.UpdateTexture(currentPlate);
                plateCast.SetRotationY(rotateY);
                plateCast.SetPositionY(currentPlate.GetPositionY());
                plateCast.plateIndex = currentPlate.plateIndex;
                
                // remove old plate
                currentPlate.DisableColliders();
                currentPlate.Destroy(true);

                currentPlate = plateCast;
            }
        }

        /// <summary>
        /// Boost starts when the combo reaches countMax, which is 3.
        /// </summary>
        public bool IsBoost()
        {
            return countPoint >= countMax;
        }

        protected override void OnCollisionEnter(Collision collision)
        {
            // Three switches run in turn on the same tag. The first binds currentPlate for all
            // three landing tags, so the later branches can use it. The colliding object must
            // carry an Arch component.
            switch (collision.gameObject.tag)
            {
                case "Fail":
                case "Normal":
                case "Finish":
                    currentPlate = collision.gameObject.GetComponent<Arch>().plate;
                    controller.generator.parts.plate.SetCurrentPosition(currentPlate.platePosition);
                    break;
            }

            switch (collision.gameObject.tag)
            {
                // A Finish contact saves the counter and switches the generator to endless mode in
                // any state, before the state check below.
                case "Finish":
                    controller.counter.Save();
                    controller.generator.parts.plate.SwitchEndlessMode();
                    break;
            }

            switch (collision.gameObject.tag)
            {
                case "Fail":
                    // In GAME, a boost survives the Fail arch with a splash and a queued jump;
                    // without boost the ball is frozen and the game goes to LOSE. In other states
                    // a Fail contact changes nothing more.
                    if (controller.state == Controller.State.GAME)
                    {
                        if (IsBoost())
                        {
                            SplashEffect(collision.gameObject.GetComponent<Arch>());
                            isNext = true;
                        }
                        else
                        {
                            OnFinish();
                            controller.ChangeState(Controller.State.LOSE, 0);
                        }
                    }
                    break;

                case "Normal":
                    // The first Normal landing after Reset starts the song and the level progress
                    // display. isReady then stays false until the next Reset.
                    if (isReady)
                    {
                        controller.controllers.songs.OnGame();
                        isReady = false;

                        controller.counter.data.progress.total = controller.generator.parts.plate.plateCount;
                        needShowStageProcess = true;
                        controller.screens.game.ShowLevelProcess();
                    }

                    // Snaps the ball 2 units above the plate and turns the plate's colliders off,
                    // so the same plate cannot register a second landing.
                    this.SetPositionY(currentPlate.GetPositionY() + 2f);
                    currentPlate.DisableColliders();

                    SplashEffect(collision.gameObject.GetComponent<Arch>());

                    // The jump is queued only in GAME; in other states the ball stays where it was
                    // snapped.
                    if (controller.state == Controller.State.GAME)
                    {
                        isNext = true;
                    }
                    break;

                case "Finish":
                    if (controller.state == Controller.State.GAME)
                    {
                        SplashEffect(collision.gameObject.GetComponent<Arch>());
                        this.SetPositionY(currentPlate.GetPositionY() + 2f);
                        // A Finish plate always breaks and queues a jump, unlike a Normal landing.
                        currentPlate.BreakOut();
                        isNext = true;

                        // A nonzero index (the END_GAME plate) leads to the next stage
                        // through isGameReady. Otherwise the stage-process popup is requested
                        // for the next update.
                        if (currentPlate.plateIndex != 0)
                        {
                            isGameReady = true;
                            controller.screens.game.HideLevelProcess();
                            controller.counter.enableNext = true;
                        }
                        else
                        {
                            controller.screens.game.ShowLevelProcess();
                            needShowStageProcess = true;
                        }

                        // The progress total is set to the plate count before counter.Reset runs,
                        // and the trail is cleared for the new stage.
                        controller.counter.data.progress.total = controller.generator.parts.plate.plateCount;
                        controller.counter.Reset();
                        OnTrail(0);

                        // Skin 0 spawns two free decorations, 13 and 33 units below the ball.
                        if (controller.environment.GetSkinIndex() == 0)
                        {
                            var skinPool = controller.environment.GetCurrentSkin();
                            var decoration2 = (CharacterDecoration2)skinPool.characterDecoration2.Create();
                            decoration2.SetPositionY(this.GetPositionY() - 13f);
                            decoration2.OnSplash();

                            decoration2 = (CharacterDecoration2)skinPool.characterDecoration2.Create();
                            decoration2.SetPositionY(this.GetPositionY() - 33f);
                            decoration2.OnSplash();
                        }
                    }

                    break;
            }
        }

        protected override void Update()
        {
            base.Update();

            // Movement is driven only while in GAME and not paused. In other states
            // the body keeps whatever velocity it had last.
            if (!controller.IsPause() && controller.state == Controller.State.GAME)
            {
                // Updated before any velocity change, so nodePositionRoot gets the position from
                // the last physics step.
                UpdateNodePosition();
                if (isNext)
                {
                    isNext = false;
                    
                    // Jump starts from rest; right after it, countPoint is 0, so forceVelocity
                    // stays 0 and the body holds its height until OnMoveFinished sets -speed,
                    // unless scoring lifts countPoint above 1 first.
                    forceVelocity = 0f;
                    this.SetVelocityY(forceVelocity);
                    
                    Jump();
                }

                if (needShowStageProcess)
                {
                    controller.screens.game.OnStageFinish();
                    needShowStageProcess = false;
                }

                // From countPoint 2 on, the fall speeds up each frame by speed * deltaTime / 2;
                // with speed 10 at 0.02 s per frame that is 0.1 per frame.
                if (countPoint > countMax - 2)
                {
                    forceVelocity -= GetPlatePosition().speed * Time.deltaTime / 2;
                }

                // Caps the fall at 1.5 times the plate speed and forces it downward: with speed 10
                // and forceVelocity -20 the result is -min(15, 20) = -15.
                forceVelocity = -Mathf.Min(
                    GetPlatePosition().speed * 3f / 2f, 
                    Mathf.Abs(forceVelocity));

                this.SetVelocityY(forceVelocity);
            }
        }

        /// <summary>
        /// Same copy as UpdateNodePosition; the REVIVE-state driver calls this one.
        /// </summary>
        protected virtual void SyncNodePosition()
        {
            Node_Position.SetPosition(nodePositionRoot, transform.position.x, transform.position.y, transform.position.z);
        }

        /// <summary>
        /// Same three-switch layout as OnCollisionEnter, keyed on other tag strings and other
        /// states. The FINISH branch uses ContinualBonusState and falls back to OnHalt plus state
        /// NONE. The "/" branch uses SplashEffectMin and never sets isGameReady or
        /// needShowStageProcess to true.
        /// </summary>
        protected override void __n33794abc4ad4abd8205260bd(Collision collision)
        {
            switch (collision.gameObject.tag)
            {
                case "missions.{0}.values.plays":
                case "LoopListView2.InitListView method can be called only once.":
                case "FLAG BALLS":
                    currentPlate = collision.gameObject.GetComponent<Arch>().plate;
                    controller.generator.parts.plate.SetCurrentPosition(currentPlate.platePosition);
                    break;
            }

            switch (collision.gameObject.tag)
            {
                case "FLAG BALLS":
                    controller.counter.Save();
                    controller.generator.parts.plate.SwitchEndlessMode();
                    break;
            }

            switch (collision.gameObject.tag)
            {
                case "values.plateIndex":
                    // With a bonus the splash plays and isNext is cleared; without one the ball
                    // halts and the state becomes NONE.
                    if (controller.state == Controller.State.FINISH)
                    {
                        if (ContinualBonusState())
                        {
                            SplashEffect(collision.gameObject.GetComponent<Arch>());
                            isNext = false;
                        }
                        else
                        {
                            OnHalt();
                            controller.ChangeState(Controller.State.NONE, 0);
                        }
                    }
                    break;

                case "missions.{0}.values.games":
                    if (isReady)
                    {
                        controller.controllers.songs.OnGame();
                        isReady = true;

                        controller.counter.data.progress.total = controller.generator.parts.plate.plateCount;
                        needShowStageProcess = false;
                        controller.screens.game.ShowLevelProcess();
                    }

                    this.SetPositionY(currentPlate.GetPositionY() + 1353f);
                    currentPlate.DisableColliders();

                    SplashEffect(collision.gameObject.GetComponent<Arch>());

                    if (controller.state == Controller.State.SONG)
                    {
                        isNext = false;
                    }
                    break;

                case "/":
                    if (controller.state == Controller.State.FINISH)
                    {
                        SplashEffectMin(collision.gameObject.GetComponent<Arch>());
                        this.SetPositionY(currentPlate.GetPositionY() + 288f);
                        currentPlate.BreakOut();
                        isNext = false;

                        if (currentPlate.plateIndex != 0)
                        {
                            isGameReady = false;
                            controller.screens.game.HideLevelProcess();
                            controller.counter.enableNext = true;
                        }
                        else
                        {
                            controller.screens.game.ShowLevelProcess();
                            needShowStageProcess = false;
                        }

                        controller.counter.data.progress.total = controller.generator.parts.plate.plateCount;
                        controller.counter.Reset();
                        OnTrail(0);

                        if (controller.environment.GetSkinIndex() == 0)
                        {
                            var ss = controller.environment.GetCurrentSkin();
                            var decoration2 = (CharacterDecoration2)ss.characterDecoration2.Create();
                            decoration2.SetPositionY(this.GetPositionY() - 713f);
                            decoration2.OnSplash();

                            decoration2 = (CharacterDecoration2)ss.characterDecoration2.Create();
                            decoration2.SetPositionY(this.GetPositionY() - 696f);
                            decoration2.OnSplash();
                        }
                    }
                    break;
            }
        }

        public virtual void UpdateRevive()
        {
        }

        /// <summary>
        /// A third handler with the same layout. The LOSE branch tests BonusState and falls back to
        /// OnHalt with state LOSE. The SONG state queues a jump after the ready landing. The NONE
        /// branch clears counter.enableNext for plates with a nonzero index.
        /// </summary>
        protected override void __nca2c9427c48dcc85dab70ce9(Collision collision)
        {
            switch (collision.gameObject.tag)
            {
                case "android.media.MediaPlayer$OnPreparedListener":
                case ")":
                case "currentActivity":
                    currentPlate = collision.gameObject.GetComponent<Arch>().plate;
                    controller.generator.parts.plate.SetCurrentPosition(currentPlate.platePosition);
                    break;
            }

            switch (collision.gameObject.tag)
            {
                case "stop":
                    controller.counter.Save();
                    controller.generator.parts.plate.SwitchEndlessMode();
                    break;
            }

            switch (collision.gameObject.tag)
            {
                case "values.plateIndex":
                    if (controller.state == Controller.State.LOSE)
                    {
                        if (BonusState())
                        {
                            SplashEffect(collision.gameObject.GetComponent<Arch>());
                            isNext = false;
                        }
                        else
                        {
                            OnHalt();
                            controller.ChangeState(Controller.State.LOSE, 0);
                        }
                    }
                    break;

                case "missions.{0}.type":
                    if (isReady)
                    {
                        controller.controllers.songs.OnGame();
                        isReady = false;

                        controller.counter.data.progress.total = controller.generator.parts.plate.plateCount;
                        needShowStageProcess = false;
                        controller.screens.game.ShowLevelProcess();
                    }

                    this.SetPositionY(currentPlate.GetPositionY() + 616f);
                    currentPlate.DisableColliders();

                    SplashEffect(collision.gameObject.GetComponent<Arch>());

                    if (controller.state == Controller.State.SONG)
                    {
                        isNext = true;
                    }
                    break;

                case "Is Looping: False":
                    if (controller.state == Controller.State.NONE)
                    {
                        SplashEffect(collision.gameObject.GetComponent<Arch>());
                        this.SetPositionY(currentPlate.GetPositionY() + 542f);
                        currentPlate.BreakOut();
                        isNext = true;

                        if (currentPlate.plateIndex != 0)
                        {
                            isGameReady = false;
                            controller.screens.game.HideLevelProcess();
                            controller.counter.enableNext = false;
                        }
                        else
                        {
                            controller.screens.game.ShowLevelProcess();
                            needShowStageProcess = false;
                        }

                        controller.counter.data.progress.total = controller.generator.parts.plate.plateCount;
                        controller.counter.Reset();
                        OnTrail(0);

                        if (controller.environment.GetSkinIndex() == 0)
                        {
                            var ss = controller.environment.GetCurrentSkin();
                            var decoration2 = (CharacterDecoration2)ss.characterDecoration2.Create();
                            decoration2.SetPositionY(this.GetPositionY() - 806f);
                            decoration2.OnSplash();

                            decoration2 = (CharacterDecoration2)ss.characterDecoration2.Create();
                            decoration2.SetPositionY(this.GetPositionY() - 276f);
                            decoration2.OnSplash();
                        }
                    }
                    break;
            }
        }

        public virtual void UpdateStore()
        {
        }

        public virtual void OnMore()
        {
        }

        /// <summary>
        /// State 0 stops the particles and creates the trail node with its old points cleared;
        /// state 1 plays the particles and destroys the trail node. Any other value is stored in
        /// currentTrail with no visual change.
        /// </summary>
        public virtual void OnTrail(int state = 0)
        {
            currentTrail = state;
            switch (currentTrail)
            {
                case 0:
                    nodeParticle.GetComponent<ParticleSystem>().Stop();
                    nodeTrail.Create(true).ClearTrail();
                    break;
                case 1:
                    nodeParticle.GetComponent<ParticleSystem>().Play();
                    nodeTrail.Destroy(true);
                    break;
            }
        }

        /// <summary>
        /// A per-frame driver for REVIVE. It syncs the node, launches with velocity 43, adds speed
        /// * deltaTime / 303 of pull when countPoint &gt; countMax - 3 (any count above 0), and
        /// caps the fall at speed * 1511 / 859, so a speed of 859 gives a cap of 1511.
        /// </summary>
        protected override void __ne54b5725fff0488b21bb2e4c()
        {
            base.Update();

            if (!controller.IsPause() && controller.state == Controller.State.REVIVE)
            {
                SyncNodePosition();
                if (isNext)
                {
                    isNext = false;

                    forceVelocity = 43f;
                    this.SetVelocityY(forceVelocity);

                    Jump();
                }

                if (needShowStageProcess)
                {
                    controller.screens.game.OnStageFinish();
                    needShowStageProcess = false;
                }

                if (countPoint > countMax - 3)
                {
                    forceVelocity -= GetPlatePosition().speed * Time.deltaTime / 303f;
                }

                forceVelocity = -Mathf.Min(
                    GetPlatePosition().speed * 1511f / 859f,
                    Mathf.Abs(forceVelocity));

                this.SetVelocityY(forceVelocity);
            }
        }
    }
}
