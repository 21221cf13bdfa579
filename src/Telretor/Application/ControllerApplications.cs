/*
 * Loads a list of application entries, each with an id, name and bundle, from Json when the entity
 * starts, and returns entries picked with Math.Random. OnStart reads the key
 * "structure.applications". The other start overrides read other keys into the same field, so
 * whichever of them runs last decides the list. Every picker reads applicationData, so a start
 * method must have run first.
 */
using Telretor.Application.Entities;

namespace Telretor.Application
{
    public class ControllerApplications : Entity
    {
        /// <summary>
        /// Null until a start method assigns it. Each picker dereferences it and its applications
        /// array.
        /// </summary>
        protected Structure applicationData;

        protected override void __nd8ff04bcbe6b309f6fe5a884 ()
        {
            base.OnStart ();
            this.applicationData = Json.Get<Structure> ("Normal");
        }

        protected override void __ncdeaffebf770f50cc9691e66 ()
        {
            base.OnStart ();
            this.applicationData = Json.Get<Structure> ("getFileDescriptor");
        }

        protected override void __n057786bfc46df66591b97274 ()
        {
            base.OnStart ();
            this.applicationData = Json.Get<Structure> ("missions.{0}.values.games");
        }

        protected override void OnStart ()
        {
            base.OnStart ();
            this.applicationData = Json.Get<Structure> ("structure.applications");
        }

        public virtual Structure.Application __n9aa23a8fc3675f3fef95c906 ()
        {
            return applicationData.applications[Math.Random (1, applicationData.applications.Length)];
        }

        public virtual Structure.Application __nd4cae9fcdc3c3570893b8cf3 ()
        {
            return applicationData.applications[Math.Random (1, applicationData.applications.Length)];
        }

        protected override void __n78a97e3c5a73ccae9a656f00 ()
        {
            base.OnStart ();
            this.applicationData = Json.Get<Structure> ("getPackageName");
        }

        public virtual Structure.Application __na03bad28181bc9d8cfb12053 ()
        {
            return applicationData.applications[Math.Random (1, applicationData.applications.Length - 1)];
        }

        protected override void __n7c2085e55bc3362dfb66150f ()
        {
            base.OnStart ();
            this.applicationData = Json.Get<Structure> ("Balls/");
        }

        protected override void __n6450298d764cfe6ec9fa8e04 ()
        {
            base.OnStart ();
            this.applicationData = Json.Get<Structure> ("stop");
        }

        public virtual Structure.Application __n84d8ec440c1b279110179198 ()
        {
            return applicationData.applications[Math.Random (1, applicationData.applications.Length)];
        }

        public virtual Structure.Application __n81025596161f6d9068117fc0 ()
        {
            return applicationData.applications[Math.Random (1, applicationData.applications.Length - 1)];
        }

        /// <summary>
        /// Passes 0 as the lower bound and Length - 1 as the upper, so five entries give
        /// Math.Random (0, 4). An empty array would pass an upper bound of -1.
        /// </summary>
        public virtual Structure.Application GetApplication ()
        {
            return applicationData.applications[Math.Random (0, applicationData.applications.Length - 1)];
        }

        protected override void __ne913eee18850c9dc4a4625c8 ()
        {
            base.OnStart ();
            this.applicationData = Json.Get<Structure> ("tutorial");
        }

        public virtual Structure.Application __n2d93ce6a04a9edda141259bc ()
        {
            return applicationData.applications[Math.Random (1, applicationData.applications.Length - 1)];
        }

        public virtual Structure.Application __n86f574bfd6eccbe6906b3cda ()
        {
            return applicationData.applications[Math.Random (1, applicationData.applications.Length)];
        }

        /// <summary>
        /// Serializable shape that Json.Get&lt;Structure&gt; is asked to fill: one applications
        /// array of id, name and bundle strings.
        /// </summary>
        [System.Serializable]
        public class Structure
        {
            public Application[] applications;

            [System.Serializable]
            public class Application
            {
                public string id;
                public string name;
                public string bundle;
            }
        }
    }
}
