// Stand-in for the Google Play Games plugin's Com.Google.Android.Gms.Common.Api wrappers.
using System;
using Google.Developers;

namespace Com.Google.Android.Gms.Common.Api
{
    public interface Result { }

    public class GoogleApiClient : JavaObjWrapper
    {
        public GoogleApiClient(IntPtr ptr) : base(ptr) { }
    }

    public class Status : JavaObjWrapper
    {
        public Status(IntPtr ptr) : base(ptr) { }
    }
}
