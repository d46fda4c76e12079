/*
 * Turns a UI handle into a horizontal volume slider. Pointer drag events move its RectTransform
 * along x. While dragging, the position is clamped to world x in [-1, 1.5] and mapped to a volume
 * in [0, 1]. Both the volume and the handle position are saved to PlayerPrefs, and Start restores
 * the saved position.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UGUIDrag : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler {
    //是否正在拖动
    private bool isDrag;
    //音量
    private float volume;
    private float volumePosition;
    private Vector3 offset = Vector3.zero;

    public void OnBeginDrag(PointerEventData eventData)
    {
        // The begin event runs with isDrag false, so the handle jumps to the pointer unclamped and
        // nothing is saved. OnDrag then sets the flag to true.
        isDrag = false;
        SetDragObjPosition(eventData);
        Debug.Log("1");
    }
    public void OnDrag(PointerEventData eventData)
    {
        isDrag = true;
        SetDragObjPosition(eventData);
        Debug.Log("2");
    }
    public void OnEndDrag(PointerEventData eventData)
    {
        // isDrag is still true from the last OnDrag, so the end event also clamps and saves.
        SetDragObjPosition(eventData);
        Debug.Log("3");
    }
    void Start () {
        // Saved position is restored only when "volumePosition" exists. Otherwise 1.49 is written
        // as the default handle x.
        if (PlayerPrefs.HasKey("volumePosition"))
        {
            volume = PlayerPrefs.GetFloat("volume");
            GetComponent<RectTransform>().position = new Vector3(PlayerPrefs.GetFloat("volumePosition"), GetComponent<RectTransform>().position.y, 0);
        }
        else
        {
            PlayerPrefs.SetFloat("volumePosition", 1.49f);
        }
    }
    //设置滑块位置并保存音量
    private void SetDragObjPosition(PointerEventData eventData)
    {
        RectTransform rect = GetComponent<RectTransform>();
        Vector3 globalMousePos;
        // Acts only when the screen point can be projected onto the handle's plane through the
        // event camera.
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(rect, eventData.position, eventData.pressEventCamera, out globalMousePos))
        {
            if (isDrag)
            {
                // The handle follows the pointer only while inside [-1, 1.5], then is clamped
                // back, so it can overshoot by at most one event before snapping to the edge.
                if (rect.position.x >= -1 && rect.position.x <= 1.5f)
                {
                    rect.position = new Vector3((globalMousePos + offset).x, rect.position.y, 0);
                }
                if (rect.position.x < -1)
                {
                    rect.position = new Vector3(-1, rect.position.y, 0);
                }
                if (rect.position.x > 1.5f)
                {
                    rect.position = new Vector3(1.5f, rect.position.y, 0);
                }
                // Maps [-1, 1.5] to [0, 1]. For example, x = 0.25 gives 1.25 / 2.5 = 0.5, and the
                // default 1.49 gives 0.996.
                volume = (rect.position.x + 1) / 2.5f;
                PlayerPrefs.SetFloat("volume", volume);
                PlayerPrefs.SetFloat("volumePosition", rect.position.x);
            }
            else
            {
                rect.position = new Vector3((globalMousePos + offset).x, rect.position.y, 0);
            }
        }
    }
}
