/*
 * Turns this object to match the main camera's local rotation, refreshing only every sixth frame.
 */
using UnityEngine;

public class CameraBoard : MonoBehaviour
{
    private Transform m_mainTrans;
    private Transform m_cameraTrans;
    private int m_nFrame = 0;

    void Start()
    {
        if (m_mainTrans == null)
        {
            m_mainTrans = transform;
            m_cameraTrans = Camera.main.transform;
        }
    }
    void Update()
    {
        m_nFrame++;
        // Copies on the sixth frame, then restarts the count at 0.
        if (m_nFrame > 5)
        {
            m_nFrame = 0;
            m_mainTrans.localRotation = m_cameraTrans.localRotation;
        }
    }
}
