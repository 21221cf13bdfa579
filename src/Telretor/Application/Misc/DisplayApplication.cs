/*
 * Shows one application as a pressable button. Each display override asks the controller chain for
 * the current application, caches its id, name and bundle in fields, writes the name into the text
 * element and loads an icon sprite from Resources, using the bundle as the path. Each press-style
 * override runs the base click behaviour and then asks the platform Media layer to open the cached
 * id and bundle. The teardown-style overrides only forward to the base OnDestroy. The open path
 * reads only the cached fields, so until a display method has run it passes null values.
 */
using Telretor.Entities;
using Telretor.Platform;
using UnityEngine;
using System;
using Telretor.Application.Entities;

namespace Telretor.Application.Misc
{
    /// <summary>
    /// Overrides the Button hooks in three groups, each group sharing one body: nine display
    /// methods that reload the application, eight press handlers that open it, and nine teardown
    /// methods that forward to the base OnDestroy.
    /// </summary>
    public class DisplayApplication : Telretor.Entities.Button
    {   
        /// <summary>
        /// Nothing in this class assigns controller, iconNode or nameText, so they must be set from
        /// outside, such as in the inspector this Header labels, before any display method
        /// dereferences them.
        /// </summary>
        [Header("DisplayApplication references")]
        public Controller controller;
        public Node iconNode;
        public Telretor.Entities.Text nameText;
        /// <summary>
        /// These three fields cache the last lookup. They start as null and are replaced only by
        /// the display methods.
        /// </summary>
        protected string applicationId;
        protected string applicationName;
        protected string applicationBundle;
        /// <summary>
        /// Press handler: base.OnClick runs first, then OpenApplication gets the cached id and
        /// bundle. The other seven press handlers repeat this exact pair of calls and share no
        /// helper, so a change to how an application opens must be made in each of them.
        /// </summary>
        protected override void HandlePress()
        {
            base.OnClick();
            Telretor.Platform.Media.OpenApplication(applicationId, applicationBundle);
        }
        protected override void HandleTap()
        {
            base.OnClick();
            Telretor.Platform.Media.OpenApplication(applicationId, applicationBundle);
        }
        /// <summary>
        /// Calls the base OnDestroy implementation directly rather than this class's OnDestroy
        /// override, which only forwards to the same base method.
        /// </summary>
        protected override void Release()
        {
            base.OnDestroy();
        }
        protected override void UpdateDisplay()
        {
            // base.Refresh runs the base class's implementation, not the Refresh override below,
            // so this class's own Refresh body is not entered from here.
            base.Refresh();
            // Every display method uses the same lookup, GetApplication; none checks the result
            // for null before reading its fields.
            ControllerApplications.Structure.Application application = controller.controllers.applications.GetApplication();
            // All three fields are overwritten from the same lookup result, so the id and bundle
            // later sent by the press handlers come from one application record.
            applicationId = application.id;
            applicationName = application.name;
            applicationBundle = application.bundle;
            Telretor.Entities.Text text = nameText;
            // SetData takes an array of values; here it holds exactly one. For example, an
            // application named "Maps" gives the array { "Maps" }.
            String[] values = new String[1];
            values[0] = applicationName;
            text.SetData(values);
            // Resources.Load treats the bundle string as a path under a Resources folder and
            // returns null when no Sprite is found there. That null then passes through the cast
            // to ChangeSprite.
            Node_Misc.ChangeSprite(iconNode, (Sprite) Resources.Load(applicationBundle, typeof(Sprite)));
        }
        protected override void RebuildDisplay()
        {
            base.Refresh();
            ControllerApplications.Structure.Application application = controller.controllers.applications.GetApplication();
            applicationId = application.id;
            applicationName = application.name;
            applicationBundle = application.bundle;
            Telretor.Entities.Text text = nameText;
            String[] values = new String[1];
            values[0] = applicationName;
            text.SetData(values);
            Node_Misc.ChangeSprite(iconNode, (Sprite) Resources.Load(applicationBundle, typeof(Sprite)));
        }
        protected override void ReloadDisplay()
        {
            base.Refresh();
            ControllerApplications.Structure.Application application = controller.controllers.applications.GetApplication();
            applicationId = application.id;
            applicationName = application.name;
            applicationBundle = application.bundle;
            Telretor.Entities.Text text = nameText;
            String[] values = new String[1];
            values[0] = applicationName;
            text.SetData(values);
            Node_Misc.ChangeSprite(iconNode, (Sprite) Resources.Load(applicationBundle, typeof(Sprite)));
        }
        protected override void ReleaseResources()
        {
            base.OnDestroy();
        }
        protected override void Refresh()
        {
            base.Refresh();
            ControllerApplications.Structure.Application application = controller.controllers.applications.GetApplication();
            applicationId = application.id;
            applicationName = application.name;
            applicationBundle = application.bundle;
            // Refresh, SyncDisplay and RepaintDisplay build the one-element array inline. SetData
            // receives the same single-name array as in the longer form used by the other display
            // methods.
            nameText.SetData(new String[] {applicationName});
            Node_Misc.ChangeSprite(iconNode, (Sprite) Resources.Load(applicationBundle, typeof(Sprite)));
        }
        protected override void Cleanup()
        {
            base.OnDestroy();
        }
        protected override void Teardown()
        {
            base.OnDestroy();
        }
        /// <summary>
        /// The base click behaviour runs once, before the open request, as in every other press
        /// handler.
        /// </summary>
        protected override void OnClick()
        {
            base.OnClick();
            Telretor.Platform.Media.OpenApplication(applicationId, applicationBundle);
        }
        protected override void RedrawDisplay()
        {
            base.Refresh();
            ControllerApplications.Structure.Application application = controller.controllers.applications.GetApplication();
            applicationId = application.id;
            applicationName = application.name;
            applicationBundle = application.bundle;
            Telretor.Entities.Text text = nameText;
            String[] values = new String[1];
            values[0] = applicationName;
            text.SetData(values);
            Node_Misc.ChangeSprite(iconNode, (Sprite) Resources.Load(applicationBundle, typeof(Sprite)));
        }
        protected override void SyncDisplay()
        {
            base.Refresh();
            ControllerApplications.Structure.Application application = controller.controllers.applications.GetApplication();
            applicationId = application.id;
            applicationName = application.name;
            applicationBundle = application.bundle;
            nameText.SetData(new String[] {applicationName});
            Node_Misc.ChangeSprite(iconNode, (Sprite) Resources.Load(applicationBundle, typeof(Sprite)));
        }
        protected override void ResetDisplay()
        {
            base.Refresh();
            ControllerApplications.Structure.Application application = controller.controllers.applications.GetApplication();
            applicationId = application.id;
            applicationName = application.name;
            applicationBundle = application.bundle;
            Telretor.Entities.Text text = nameText;
            String[] values = new String[1];
            values[0] = applicationName;
            text.SetData(values);
            Node_Misc.ChangeSprite(iconNode, (Sprite) Resources.Load(applicationBundle, typeof(Sprite)));
        }
        protected override void RepaintDisplay()
        {
            base.Refresh();
            ControllerApplications.Structure.Application application = controller.controllers.applications.GetApplication();
            applicationId = application.id;
            applicationName = application.name;
            applicationBundle = application.bundle;
            nameText.SetData(new String[] {applicationName});
            Node_Misc.ChangeSprite(iconNode, (Sprite) Resources.Load(applicationBundle, typeof(Sprite)));
        }
        protected override void Shutdown()
        {
            base.OnDestroy();
        }
        protected override void Unload()
        {
            base.OnDestroy();
        }
        protected override void RenewDisplay()
        {
            base.Refresh();
            ControllerApplications.Structure.Application application = controller.controllers.applications.GetApplication();
            applicationId = application.id;
            applicationName = application.name;
            applicationBundle = application.bundle;
            Telretor.Entities.Text text = nameText;
            String[] values = new String[1];
            values[0] = applicationName;
            text.SetData(values);
            Node_Misc.ChangeSprite(iconNode, (Sprite) Resources.Load(applicationBundle, typeof(Sprite)));
        }
        /// <summary>
        /// Only forwards. The other teardown overrides call base.OnDestroy themselves, so they
        /// never pass through this override.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
        protected override void Detach()
        {
            base.OnDestroy();
        }
        /// <summary>
        /// Submit, activate, confirm, trigger and invoke all reach the same outcome as a press or
        /// tap.
        /// </summary>
        protected override void HandleSubmit()
        {
            base.OnClick();
            Telretor.Platform.Media.OpenApplication(applicationId, applicationBundle);
        }
        protected override void Discard()
        {
            base.OnDestroy();
        }
        protected override void HandleActivate()
        {
            base.OnClick();
            Telretor.Platform.Media.OpenApplication(applicationId, applicationBundle);
        }
        protected override void HandleConfirm()
        {
            base.OnClick();
            Telretor.Platform.Media.OpenApplication(applicationId, applicationBundle);
        }
        protected override void HandleTrigger()
        {
            base.OnClick();
            Telretor.Platform.Media.OpenApplication(applicationId, applicationBundle);
        }
        /// <summary>
        /// Last of the eight press handlers. It opens whatever id and bundle the most recent
        /// display method cached.
        /// </summary>
        protected override void HandleInvoke()
        {
            base.OnClick();
            Telretor.Platform.Media.OpenApplication(applicationId, applicationBundle);
        }
    }
}
