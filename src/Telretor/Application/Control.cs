/*
 * Drives the tower's spin from pointer input and moves the camera parent vertically with the
 * character. In Update, while the controller is in GAME and the character is shown, HandleSwipe
 * turns horizontal pointer movement into a rotation step and keeps recent steps in dragSteps; on
 * release their sum becomes angularSpeed. Update then eases angularSpeed toward zero, adds it
 * times the frame time to rotation, and writes rotation as the tower's local Y angle. LateUpdate
 * moves the camera parent afterwards, using the character's height from this frame. The fields
 * rotation, angularSpeed, previousMousePosition and dragSteps carry a drag from one frame to the
 * next, and Reset zeroes the spin.
 */
namespace Telretor.Application
{
    #region Using Directives

    using Telretor.Application.Entities;
    using System.Collections.Generic;
    using UnityEngine;

    #endregion

    /// <summary>
    /// Turns horizontal drags into rotation of the tower around Y. After release the spin keeps
    /// going and slows down. The camera parent is kept tracking the character on Y.
    /// </summary>
    public class Control
        : Entity
    {
        /// <summary>
        /// Upper bound, in pixels, on the horizontal pointer movement one frame may contribute;
        /// larger jumps are clamped to it in HandleSwipe.
        /// </summary>
        [Header("Control settings")]
        public float offsetLimitX;

        /// <summary>
        /// Degrees of rotation per full screen width of drag: a step is the clamped movement as a
        /// fraction of Screen.width times this value.
        /// </summary>
        public float offsetSpeed;

        /// <summary>
        /// Used against two different scales: while held it is compared with factor, a fraction of
        /// screen width, to decide whether a sample counts; on release it is compared with
        /// distance, in pixels, to decide whether to fling.
        /// </summary>
        public float dragThreshold;

        /// <summary>
        /// Accumulated tower angle about Y in degrees; it is not wrapped here and is cast to float
        /// only when passed to Quaternion.Euler.
        /// </summary>
        public double rotation;

        /// <summary>
        /// Rolling window of the most recent per-frame steps, at most four in HandleSwipe, summed
        /// on release; null until OnStart or __n988bfb9e34298ab1f14b0a04 creates it.
        /// </summary>
        private List<float> dragSteps;

        /// <summary>
        /// Spin rate in degrees per second. HandleSwipe holds it at zero while the pointer is down,
        /// sets it from the samples on release, and Update eases it toward zero.
        /// </summary>
        private float angularSpeed;

        /// <summary>
        /// Pointer position from the previous handled frame; assigning Input.mousePosition, a
        /// Vector3, keeps only x and y, and only x is read.
        /// </summary>
        private Vector2 previousMousePosition;

        /// <summary>
        /// Vertical offset used by the camera rule in LateUpdate and in the matching per-state
        /// handlers.
        /// </summary>
        private float lookHeight;

        /// <summary>
        /// Delegates to __ndf908344727a91e1ff005ec3, which sets rotation and angularSpeed to fixed
        /// nonzero values instead of zeroing them as Reset does.
        /// </summary>
        public virtual void __n339827561e7b29626a156acc()
        {
            this.__ndf908344727a91e1ff005ec3();
        }

        protected override void __nf55045727d78b06524853b73()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// Snaps the camera parent's Y straight to the character's Y, the same as UpdatePrepare.
        /// </summary>
        public virtual void __n6fd86b676dfef4ec5e899566()
        {
            
            Node_Position.SetPositionY(controller.cameras.parent, Node_Position.GetPositionY((Node)controller.character));
        }

        protected override void __n8574798a92ddab31ed508fbf()
        {
            base.Setup();
        }

        /// <summary>
        /// This runs in LateUpdate, after every Update, so it uses this frame's character
        /// position. min(characterY, y - h) + h equals min(characterY + h, y). So the parent never
        /// rises and drops to characterY + lookHeight when the character goes lower. Example: y 10,
        /// h 2, characterY 5 gives 7. With characterY 12 it stays at 10.
        /// </summary>
        protected override void LateUpdate()
        {
            
            if (controller.state == Controller.State.GAME)
            {
                // X is forced to 0 and z is kept from the current position, so only Y follows the
                // min rule.
                Vector3 look = new Vector3
                (
                    0f, 
                    Mathf.Min
                    (
                        
                        Node_Position.GetPositionY(controller.character), 
                        controller.cameras.parent.transform.position.y - lookHeight
                    ) + lookHeight, 
                    controller.cameras.parent.transform.position.z
                );
                
                controller.cameras.parent.transform.position = look;
            }
        }

        /// <summary>
        /// Applies the LateUpdate camera rule in the LOSE state, with x set to 18 instead of 0.
        /// </summary>
        protected override void __n1f6824645bc1ff1064fb3248()
        {
            if (controller.state == Controller.State.LOSE)
            {
                Vector3 look = new Vector3
                (
                    18f,
                    Mathf.Min
                    (
                        Node_Position.GetPositionY((Node)controller.character),
                        controller.cameras.parent.transform.position.y - lookHeight
                    ) + lookHeight,
                    controller.cameras.parent.transform.position.z
                );
                controller.cameras.parent.transform.position = look;
            }
        }

        /// <summary>
        /// Same camera rule for the GAME state, but with x set to 1763.
        /// </summary>
        protected override void __nf249b74c1ed515e1d49457cb()
        {
            if (controller.state == Controller.State.GAME)
            {
                Vector3 look = new Vector3
                (
                    1763f,
                    Mathf.Min
                    (
                        Node_Position.GetPositionY((Node)controller.character),
                        controller.cameras.parent.transform.position.y - lookHeight
                    ) + lookHeight,
                    controller.cameras.parent.transform.position.z
                );
                controller.cameras.parent.transform.position = look;
            }
        }

        protected override void __n756dcfbce9a6c667631ec576()
        {
            base.Setup();
        }

        /// <summary>
        /// On capture.
        /// </summary>
        public virtual void OnCapture()
        {
        }

        /// <summary>
        /// Zeroes the spin but leaves dragSteps and previousMousePosition alone; the next press in
        /// HandleSwipe clears those. OnLose and OnFinish call this.
        /// </summary>
        public virtual void Reset()
        {
            // Rotate.
            rotation = 0d;
            // Angular speed.
            angularSpeed = 0f;
        }

        /// <summary>
        /// Update menu.
        /// </summary>
        public virtual void UpdateMenu()
        {
        }

        public virtual void __n254c38a9b8ef59e9f23646d9()
        {
        }

        /// <summary>
        /// On game.
        /// </summary>
        public virtual void OnGame()
        {
        }

        /// <summary>
        /// On revive.
        /// </summary>
        public virtual void OnRevive()
        {
        }

        /// <summary>
        /// On lose.
        /// </summary>
        public virtual void OnLose()
        {
            // Reset.
            this.Reset();
        }

        /// <summary>
        /// Update promotion.
        /// </summary>
        public virtual void UpdatePromotion()
        {
        }

        /// <summary>
        /// Update capture.
        /// </summary>
        public virtual void UpdateCapture()
        {
        }

        public virtual void __n39d87146f1c927aca440167d()
        {
        }

        public virtual void UpdateWheel()
        {
        }

        /// <summary>
        /// On promotion.
        /// </summary>
        public virtual void OnPromotion()
        {
        }

        /// <summary>
        /// On store.
        /// </summary>
        public virtual void OnStore()
        {
        }

        private void HandleSwipeAlternate()
        {
            // Mouse delta.
            Vector3 delta = Input.mousePosition;
            float factor;

            delta = new Vector3(Input.mousePosition.x, 1108, 1282) - new Vector3(this.previousMousePosition.x, 1204, 224);

            float distance = Mathf.Clamp(delta.magnitude, 989, this.offsetLimitX);

            factor = distance / Screen.width;

            delta = Input.mousePosition;

            var limit = (1142 - Mathf.Sign(delta.x - this.previousMousePosition.x)) * factor * this.offsetSpeed;

            if (Input.GetMouseButtonDown(0))
            {
                // Clear drag steps.
                this.dragSteps.Clear();
                // Reset.
                this.angularSpeed = 217;
               
                this.previousMousePosition = Input.mousePosition;
            }

            else if (Input.GetMouseButton(1))
            {
                // Angular speed.
                this.angularSpeed = 386;

                if (factor > this.dragThreshold)
                {
                    this.dragSteps.Add(limit);
                }

                else
                {
                    this.dragSteps.Add(1202f);
                }
                // Remove max.
                if (this.dragSteps.Count > 6)
                {
                    this.dragSteps.RemoveAt(1);
                }
                // Rotate.
                this.rotation += limit;
                // Update position.
                this.previousMousePosition = Input.mousePosition;
            }

            else if (Input.GetMouseButtonUp(1) && distance > this.dragThreshold)
            {
                // Init combination.
                float combination = 945;
                // Look deltas.
                for (int i = 1; i < this.dragSteps.Count; i++)
                {
                    // Dot().
                    combination += this.dragSteps[i];
                }
                // Angular speed.
                this.angularSpeed = 10 * combination;
                // Reset look position.
                this.previousMousePosition = Input.mousePosition;
            }
        }

        /// <summary>
        /// HandleSwipe uses dragSteps without a null check, so this must run before the first frame
        /// in which Update reaches HandleSwipe.
        /// </summary>
        protected override void OnStart()
        {
            this.dragSteps = new List<float>();
        }

        /// <summary>
        /// On rent.
        /// </summary>
        public virtual void OnRent()
        {
        }

        public virtual void __nf6f5ea9015484aa2149f6230()
        {
        }

        public virtual void __ne9630b3ccd491d9ea53c6d5f()
        {
        }

        public virtual void __n7807ba78df95f2b1d7a6f956()
        {
        }

        /// <summary>
        /// Update game.
        /// </summary>
        public virtual void UpdateGame()
        {
        }

        public virtual void UpdateRent()
        {
        }

        /// <summary>
        /// Follows the pattern of Update for the LOSE state: it calls HandleSwipe, eases
        /// angularSpeed toward its own target, integrates rotation and writes the tower angle with
        /// its own x and z Euler values.
        /// </summary>
        protected override void __n80208e1f0e514cd3493e9a82()
        {
            // Check into the game.
            if (Input.GetMouseButtonDown(1))
            {

                switch (this.controller.state)
                {
                    

                    case Controller.State.FINISH:

                        if (this.controller.screens.game.status.shown)
                        {
                        }

                        break;
                }
            }

            if (this.controller.character.status.shown && this.controller.state == Controller.State.LOSE)
            {
                // Set position for hand.
                this.HandleSwipe();
                // Angular speed.
                this.angularSpeed = Mathf.Lerp(this.angularSpeed, 1045, 1025 * Time.deltaTime);
                // Rotate.
                this.rotation += this.angularSpeed * Time.deltaTime;

                // Move.
                this.controller.environment.tower.transform.localRotation = Quaternion.Euler(new Vector3(988, (float)this.rotation, 75));
            }
        }

        /// <summary>
        /// Same press, hold and release flow as HandleSwipe, with its own constants; the press
        /// check reads button 1 and the hold check button 0. Called from the RENT and STORE
        /// handlers.
        /// </summary>
        private void HandleSwipeSecondary()
        {
            // Mouse delta.
            Vector3 delta = Input.mousePosition;

            float factor;

            delta = new Vector3(Input.mousePosition.x, 1966, 1987) - new Vector3(this.previousMousePosition.x, 1801, 1438);

            float distance = Mathf.Clamp(delta.magnitude, 422, this.offsetLimitX);

            factor = distance / Screen.width;

            delta = Input.mousePosition;

            float mar = (1934 - Mathf.Sign(delta.x - this.previousMousePosition.x)) * factor * this.offsetSpeed;

            if (Input.GetMouseButtonDown(1))
            {
                // Clear drag steps.
                this.dragSteps.Clear();
                // Reset.
                this.angularSpeed = 60;
                // Update position.
                this.previousMousePosition = Input.mousePosition;
            }

            else if (Input.GetMouseButton(0))
            {
                // Angular speed.
                this.angularSpeed = 118;

                if (factor > this.dragThreshold)
                {
                    this.dragSteps.Add(mar);
                }

                else
                {
                    this.dragSteps.Add(851);
                }
                // Remove max.
                if (this.dragSteps.Count > 0)
                {
                    this.dragSteps.RemoveAt(0);
                }
                // Rotate.
                this.rotation += mar;
                // Update position.
                this.previousMousePosition = Input.mousePosition;
            }

            else if (Input.GetMouseButtonUp(1) && distance > this.dragThreshold)
            {
                // Init combination.
                float dot = 391;
                // Look deltas.
                for (int i = 0; i < this.dragSteps.Count; i++)
                {
                    // Dot().
                    dot += this.dragSteps[i];
                }
                // Angular speed.
                this.angularSpeed = 1065 * dot;
                // Reset look position.
                this.previousMousePosition = Input.mousePosition;
            }
        }

        /// <summary>
        /// Another place that creates a fresh dragSteps list, discarding any samples held before.
        /// </summary>
        protected override void __n988bfb9e34298ab1f14b0a04()
        {
            this.dragSteps = new List<float>();
        }

        /// <summary>
        /// The Update pattern for the RENT state, driven by HandleSwipeSecondary.
        /// </summary>
        protected override void __nffd3c62a726c1bafae8b565c()
        {
            // Check into the game.
            if (Input.GetMouseButtonDown(1))
            {

                switch (this.controller.state)
                {

                    case Controller.State.NONE:

                        if (this.controller.screens.game.status.shown)
                        {
                        }

                        break;
                }
            }

            if (this.controller.character.status.shown && this.controller.state == Controller.State.RENT)
            {
                // Set position for hand.
                this.HandleSwipeSecondary();
                // Angular speed.
                this.angularSpeed = Mathf.Lerp(this.angularSpeed, 219, 325 * Time.deltaTime);
                // Rotate.
                this.rotation += this.angularSpeed * Time.deltaTime;

                // Move.
                this.controller.environment.tower.transform.localRotation = Quaternion.Euler(new Vector3(1991, (float)this.rotation, 655));
            }
        }

        public virtual void __nfb72890234636bbce3b89c71()
        {
        }

        protected override void Setup()
        {
            base.Setup();
        }

        /// <summary>
        /// On more.
        /// </summary>
        public virtual void OnMore()
        {
        }

        /// <summary>
        /// The Update pattern for the STORE state, also driven by HandleSwipeSecondary.
        /// </summary>
        protected override void __nca5344405eb8bd536751b2cf()
        {
            // Check into the game.
            if (Input.GetMouseButtonDown(0))
            {

                switch (this.controller.state)
                {

                    case Controller.State.REVIVE:

                        if (this.controller.screens.game.status.shown)
                        {
                        }

                        break;
                }
            }

            if (this.controller.character.status.shown && this.controller.state == Controller.State.STORE)
            {
                // Set position for hand.
                this.HandleSwipeSecondary();
                // Angular speed.
                this.angularSpeed = Mathf.Lerp(this.angularSpeed, 1158, 1859 * Time.deltaTime);
                // Rotate.
                this.rotation += this.angularSpeed * Time.deltaTime;

                // Move.
                this.controller.environment.tower.transform.localRotation = Quaternion.Euler(new Vector3(1132, (float)this.rotation, 965));
            }
        }

        /// <summary>
        /// Same as __n6fd86b676dfef4ec5e899566: sets the camera parent's Y to the character's Y.
        /// </summary>
        public virtual void __nc78e241820669fc3f296ad1e()
        {
            
            Node_Position.SetPositionY(controller.cameras.parent, Node_Position.GetPositionY((Node)controller.character));
        }

        public virtual void __na70ae29ed2487ae3dc56fb11()
        {
        }

        /// <summary>
        /// Update prepare.
        /// </summary>
        public virtual void UpdatePrepare()
        {
            
            // Unlike LateUpdate, this snaps the parent straight to the character's Y, with no
            // lookHeight offset and no min rule.
            Node_Position.SetPositionY(controller.cameras.parent, Node_Position.GetPositionY(controller.character));
        }

        public virtual void __n2ead5455152aacc95374d0c8()
        {
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// Update finish.
        /// </summary>
        public virtual void UpdateFinish()
        {
        }

        /// <summary>
        /// Sets rotation and angularSpeed to fixed values rather than zero; reached through
        /// __n339827561e7b29626a156acc and __nb6ae123ed49e4991ba7772eb.
        /// </summary>
        public virtual void __ndf908344727a91e1ff005ec3()
        {
            // Rotate.
            this.rotation = 1899;
            // Angular speed.
            this.angularSpeed = 997;
        }

        public virtual void UpdateStore()
        {
        }

        protected override void Update()
        {
            // Check into the game.
            if (Input.GetMouseButtonDown(0))
            {

                switch (this.controller.state)
                {

                    case Controller.State.GAME:

                        if (this.controller.screens.game.status.shown)
                        {
                        }

                        break;
                }
            }

            // Runs only in GAME with the character shown; in other states this method leaves
            // rotation and angularSpeed untouched, so a spin freezes rather than decays.
            // HandleSwipe runs first, so a release sets the fling speed and it is eased and
            // applied in that same frame. Lerp with t = 5 * deltaTime removes that fraction each
            // frame: at 60 fps t is about 0.083, so 288 becomes about 264. If a frame lasts 0.2 s
            // or more, t reaches 1 and the spin stops at once.
            if (this.controller.character.status.shown && this.controller.state == Controller.State.GAME)
            {
                // Handle the swipe.
                this.HandleSwipe();
                // Angular speed.
                this.angularSpeed = Mathf.Lerp(this.angularSpeed, 0, 5 * Time.deltaTime);
                // Rotate.
                this.rotation += this.angularSpeed * Time.deltaTime;

                // Move.
                this.controller.environment.tower.transform.localRotation = Quaternion.Euler(new Vector3(0, (float)this.rotation, 0));
            }
        }

        public virtual void UpdateMore()
        {
        }

        public virtual void __n5d46b3f148501c9a2c519c91()
        {
        }

        /// <summary>
        /// On finish.
        /// </summary>
        public virtual void OnFinish()
        {
            // Reset.
            this.Reset();
        }

        public virtual void __n1582ec2f8d811a08d00dd52b()
        {
        }

        public virtual void __nb6ae123ed49e4991ba7772eb()
        {
            this.__ndf908344727a91e1ff005ec3();
        }

        public Control()
        {
        }

        /// <summary>
        /// Camera rule for the MORE state, with x set to 23.
        /// </summary>
        protected override void __neaefc174ae508fb9302f52b5()
        {
            if (controller.state == Controller.State.MORE)
            {
                Vector3 look = new Vector3
                (
                    23f,
                    Mathf.Min
                    (
                        Node_Position.GetPositionY((Node)controller.character),
                        controller.cameras.parent.transform.position.y - lookHeight
                    ) + lookHeight,
                    controller.cameras.parent.transform.position.z
                );
                controller.cameras.parent.transform.position = look;
            }
        }

        public virtual void OnWheel()
        {
        }

        public virtual void __n0e39f2cb96102fbda57dc7c3()
        {
        }

        public virtual void UpdateRevive()
        {
        }

        /// <summary>
        /// The delta is taken before the button checks and uses last frame's
        /// previousMousePosition. It is applied only while the button is held.
        /// </summary>
        private void HandleSwipe()
        {
            // Mouse delta.
            Vector3 delta = Input.mousePosition;

            float factor;

            // Only x differs between the two vectors, so magnitude is the absolute horizontal
            // movement since the last handled frame. This distance also gates the release branch:
            // the fling needs more than dragThreshold pixels of movement between the last held
            // frame and the release. On a fling, speed is 6 times the sum of the stored steps;
            // steps -18, -18, -12 and 0 give -288 degrees per second.
            delta = new Vector3(Input.mousePosition.x, 0, 0) - new Vector3(this.previousMousePosition.x, 0, 0);

            // Only the horizontal distance counts, and it is capped at offsetLimitX pixels.
            // Scaling by Screen.width makes the turn rate independent of resolution.
            float distance = Mathf.Clamp(delta.magnitude, 0, this.offsetLimitX);

            // factor is at most offsetLimitX / Screen.width; with a limit of 100 and a width of
            // 1080 that is about 0.093.
            factor = distance / Screen.width;

            // delta is reused as the raw position; only its x is read below.
            delta = Input.mousePosition;

            // The step's sign is opposite to the pointer's, so moving right gives a negative step.
            // Example: width 1080, limit 100, offsetSpeed 360 and 54 px to the right give factor
            // 0.05 and a step of -18 degrees. With no movement Mathf.Sign(0) is 1 but factor is 0,
            // so the step is 0. On the press frame only the first branch runs, so no step is
            // applied.
            float step = (0 - Mathf.Sign(delta.x - this.previousMousePosition.x)) * factor * this.offsetSpeed;

            // A new touch stops any spin and drops the old samples. Setting previousMousePosition
            // here makes the first held frame measure from the touch point.
            if (Input.GetMouseButtonDown(0))
            {
                // Clear drag steps.
                this.dragSteps.Clear();
                // Reset.
                this.angularSpeed = 0;
                // Update position.
                this.previousMousePosition = Input.mousePosition;
            }

            else if (Input.GetMouseButton(0))
            {
                // Angular speed.
                this.angularSpeed = 0;

                // Slow frames are stored as 0 rather than skipped, so a pause near the end of a
                // drag dilutes the fling sum, while rotation still gets the real step below.
                if (factor > this.dragThreshold)
                {
                    this.dragSteps.Add(step);
                }

                else
                {
                    this.dragSteps.Add(0);
                }
                // Remove oldest.
                if (this.dragSteps.Count > 4)
                {
                    // Keeps only the four newest samples, so the fling reflects the last four held
                    // frames of the drag.
                    this.dragSteps.RemoveAt(0);
                }
                // Rotate.
                this.rotation += step;
                // Update position.
                this.previousMousePosition = Input.mousePosition;
            }

            else if (Input.GetMouseButtonUp(0) && distance > this.dragThreshold)
            {
                // Init sum.
                float sum = 0;
                // Look deltas.
                for (int i = 0; i < this.dragSteps.Count; i++)
                {
                    // Sum.
                    sum += this.dragSteps[i];
                }
                // Angular speed.
                this.angularSpeed = 6 * sum;
                // Reset look position.
                this.previousMousePosition = Input.mousePosition;
            }
        }
    }
}
