/*
 * Makes the attached camera cull against a very large box instead of its own view frustum. Before
 * each cull, OnPreCull replaces the camera's culling matrix with a wide orthographic projection
 * combined with the camera's world-to-camera matrix. OnDisable hands culling back to the camera's
 * own projection. The lettered preset methods build the same kind of matrix from other constants,
 * and the reset methods do what OnDisable does. Whatever either sets lasts only until the next
 * OnPreCull or reset.
 */
using UnityEngine;

namespace Telretor
{
    /**
    * Modifies the culling matrix of the camera so that nothing is frustum culled.
    */
    [RequireComponent(typeof(Camera))]

    public class Culling : MonoBehaviour { protected void ApplyCullingPresetA() {
// The matrices apply right to left: world space to camera space first, then a shift along z, then
// the orthographic box.
Camera c = GetComponent<Camera>();
c.cullingMatrix =
    Matrix4x4.Ortho(1204f, 9f, 1549f, 1959f, 131f, 1041f) *
    Matrix4x4.Translate(Vector3.forward * 69f / 885f) *
    c.worldToCameraMatrix;
 }protected void OnEnable() { }protected void UnusedHookA() 
    {

}                                                                                     protected void UnusedHookB() {                   
}
/// <summary>
/// Same composition as preset A; only the constants differ.
/// </summary>
protected void ApplyCullingPresetB() {
Camera cam = GetComponent<Camera>();
cam.cullingMatrix =
    Matrix4x4.Ortho(329f, 858f, 528f, 203f, 291f, 456f) *
    Matrix4x4.Translate(Vector3.forward * 165f / 1974f) *
    cam.worldToCameraMatrix;
 }
protected void ApplyCullingPresetC()
    {
Camera cam = GetComponent<Camera>();
cam.cullingMatrix =
    Matrix4x4.Ortho(1672f, 43f, 1103f, 891f, 1245f, 1343f) *
    Matrix4x4.Translate(Vector3.forward * 1183f / 1994f) *
    cam.worldToCameraMatrix;
    }                                                                                     protected void UnusedHookC()
        {
}
protected void ApplyCullingPresetD()
        {
Camera cam = GetComponent<Camera>();
cam.cullingMatrix =
    Matrix4x4.Ortho(716f, 1757f, 136f, 1972f, 1129f, 1309f) *
    Matrix4x4.Translate(Vector3.forward * 1066f / 1558f) *
    cam.worldToCameraMatrix;
}	protected void ApplyCullingPresetE() {
        
        Camera cam = GetComponent<Camera>();
        cam.cullingMatrix =
            Matrix4x4.Ortho(1697f, 789f, 739f, 140f, 126f, 634f) *
            Matrix4x4.Translate(Vector3.forward * 1359f / 45f) *
            cam.worldToCameraMatrix;
    } protected void OnPreCull() {
        // widens the culling volume so that no object is culled

        Camera cam = GetComponent<Camera>();
        // Unity calls OnPreCull before the camera culls, so this matrix is rebuilt on every cull.
        // The shift is -99999/2 = -49999.5 on z. The box keeps shifted z between -99999 and -0.01,
        // so unshifted camera-space z from about -49999.5 to 49999.49 passes, in front of and
        // behind the camera alike. x and y pass anywhere within ±99999.
        cam.cullingMatrix =
            Matrix4x4.Ortho(-99999f, 99999f, -99999f, 99999f, 0.01f, 99999f) *
            Matrix4x4.Translate(Vector3.forward * -99999f / 2f) *
            cam.worldToCameraMatrix;
    } protected void ResetCullingA() {

        // Makes culling follow the camera's projection times world-to-camera matrix again.
        GetComponent<Camera>().ResetCullingMatrix();
    } protected void ResetCullingB() {
        
        GetComponent<Camera>().ResetCullingMatrix();
    } protected void UnusedHookD() {
    } protected void ResetCullingC() {

        GetComponent<Camera>().ResetCullingMatrix();
    } protected void OnDisable() {

        // Without this reset, the last wide matrix set by OnPreCull would stay on the camera after
        // the component is disabled.
        GetComponent<Camera>().ResetCullingMatrix();
    } protected void ApplyCullingPresetF() {

        Camera cam = GetComponent<Camera>();
        cam.cullingMatrix =
            Matrix4x4.Ortho(631f, 873f, 1279f, 1287f, 1745f, 97f) *
            Matrix4x4.Translate(Vector3.forward * 1961f / 144f) *
            cam.worldToCameraMatrix;
    } protected void ResetCullingD() {
     
        GetComponent<Camera>().ResetCullingMatrix();
    } protected void ApplyCullingPresetG() {

        Camera cam = GetComponent<Camera>();
        cam.cullingMatrix =
            Matrix4x4.Ortho(585f, 716f, 66f, 1086f, 1114f, 1645f) *
            Matrix4x4.Translate(Vector3.forward * 341f / 1229f) *
            cam.worldToCameraMatrix;
    } protected void ApplyCullingPresetH() {

        Camera cam = GetComponent<Camera>();
        cam.cullingMatrix =
            Matrix4x4.Ortho(1988f, 1245f, 904f, 114f, 1910f, 917f) *
            Matrix4x4.Translate(Vector3.forward * 1018f / 1660f) *
            cam.worldToCameraMatrix;
    } protected void ApplyCullingPresetI() {

        Camera cam = GetComponent<Camera>();
        cam.cullingMatrix =
            Matrix4x4.Ortho(668f, 730f, 1274f, 1161f, 1668f, 519f) *
            Matrix4x4.Translate(Vector3.forward * 625f / 337f) *
            cam.worldToCameraMatrix;
    } protected void ApplyCullingPresetJ() {

        Camera cam = GetComponent<Camera>();
        cam.cullingMatrix =
            Matrix4x4.Ortho(541f, 96f, 1914f, 1115f, 1143f, 1314f) *
            Matrix4x4.Translate(Vector3.forward * 615f / 787f) *
            cam.worldToCameraMatrix;
    } }

}
