/*
 * Turns player input into a rotation vector sent through FPS_Events.InputRotationVector. On
 * mouse-driven platforms, Update sends scaled mouse axes every frame. On iPhone and Android, a
 * touch button registered with FPS_Input while the component is enabled sends scaled touch deltas
 * during a hold and a zero vector on release.
 */
using System;

using UnityEngine;

using CodeStage.AntiCheat.ObscuredTypes;

public class Btn_RotatePlayer : MonoBehaviour
{
    bool isComputerControlled;

    public FPS_Input.Button btnInfo = new FPS_Input.Button();

    public RotatePlayerBtn rotatePlayerBtn = new RotatePlayerBtn();

    public void Reset()
    {
    }

    public void Awake()
    {
        // Any platform other than iPhone or Android, the editor included, counts as mouse-driven.
        isComputerControlled = Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android ? false : true;
        btnInfo.OnTouchDown = OnTouchDown;
        btnInfo.OnTouchHold = OnTouchHold;
        btnInfo.OnTouchUp = OnTouchUp;
        // Replaces the serialized default with the saved setting, once one is saved.
        rotatePlayerBtn.rotatePlayerDivider = ObscuredPrefs.GetFloat("RotateSensitivity", rotatePlayerBtn.rotatePlayerDivider);
    }

    void Update()
    {
        if (isComputerControlled)
        {
            float x = Input.GetAxis("Mouse X") * rotatePlayerBtn.mouseSensitivityX;
            float y = Input.GetAxis("Mouse Y") * rotatePlayerBtn.mouseSensitivityY;
            FPS_Events.InputRotationVector(new Vector3(x, y, 0));
        }
    }

    public void OnTouchDown(Touch touch)
    {
        
    }

    public void OnTouchHold(Touch touch)
    {
        // The divider is scaled to a 960x640 reference screen, so equal finger travel gives
        // similar rotation at any resolution: on a 1920-wide screen with divider 1, a 20-pixel
        // delta gives 20/(1*2)=10.
        FPS_Events.InputRotationVector(new Vector3(touch.deltaPosition.x / (rotatePlayerBtn.rotatePlayerDivider * (Screen.width / 960f)),
                touch.deltaPosition.y / (rotatePlayerBtn.rotatePlayerDivider * (Screen.height / 640f)), 0));
    }

    public void OnTouchUp(Touch touch)
    {
        // Sending zero on release means the last hold delta is not the final value sent.
        FPS_Events.InputRotationVector(Vector3.zero);
    }

    void OnEnable()
    {
        FPS_Input.AddButton(btnInfo);
    }

    void OnDisable()
    {
        FPS_Input.RemoveButton(btnInfo);
    }

    [Serializable]
    public class RotatePlayerBtn {
        /// <summary>
        /// Touch deltas are divided by this, so larger values rotate more slowly.
        /// </summary>
        public float rotatePlayerDivider = 1.0f;
        /// <summary>
        /// Mouse axes are multiplied by these, so larger values rotate faster.
        /// </summary>
        public float mouseSensitivityX = 40;
        public float mouseSensitivityY = 40;

    }
}
