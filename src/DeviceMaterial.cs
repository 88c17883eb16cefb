using UnityEngine;

/* Script atteched to main manager object
 * and is responsible to set device type
 */
public class DeviceMaterialHandler : MonoBehaviour {


    CurrentData currentData;

    void Awake()
    {

        currentData = CurrentData.GetInstance();

        CheckDeviceType();
    }

    /// <summary>
    /// systemMemorySize is in MB, so the cut-off is 1536. A device with exactly 1536 counts as low
    /// end.
    /// </summary>
    void CheckDeviceType()
    {
        // low end devices don't have shaders supporting 1GB RAM

        if (SystemInfo.systemMemorySize > 1024 + 512)
        {

            currentData.DeviceTypeObj = DeviceType.HighEnd;
            // 3 and 0 are indices into the project's quality level list, so reordering that list
            // changes the result.
            QualitySettings.SetQualityLevel(3);

        }
        else
        {
            currentData.DeviceTypeObj = DeviceType.LowEnd;
            QualitySettings.SetQualityLevel(0);
        }
    }

}

[System.Serializable]
public class MaterialData{
    public Material mapMaterial;
    public Texture[] mapTexture;
}
