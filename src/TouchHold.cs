/*
 * Lets a UI element be dragged under the pointer while moving a scene object sideways by the
 * pointer's horizontal screen position, then snaps both back on release. OnPointerDown records
 * where in the element the press landed, OnDrag uses that as the pivot so the element follows the
 * pointer, and OnPointerUp restores the pivot and position from rectReference and the cube's local
 * position captured in Start. Start must run before any pointer event, since OnDrag needs cam and
 * OnPointerUp needs originalPositon.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;



public class TouchHold : MonoBehaviour, IDragHandler, IPointerDownHandler, IPointerUpHandler, IBeginDragHandler, IEndDragHandler
{

    public GameObject cube;

    Vector2 normalizedPoint;
    Vector2 normalizedPointScreen;

    RectTransform recttransform;
    RectTransform originalRect;

    Vector3 originalPositon;

    Camera cam;
    
    Vector2 mousePos = new Vector2();

    Vector3 point;

    public RectTransform rectReference;

    public GameObject mainObject;

    float relX, relY, relMousePosition;



    private void Start()
    {

        originalRect = this.gameObject.GetComponent<RectTransform>();

        originalPositon = cube.transform.localPosition;

        cam = Camera.main;
      


    }

    private void Update()
    {

    }

    public void OnBeginDrag(PointerEventData data)
    {

    }

    public void OnDrag(PointerEventData data)
    {
      

        this.gameObject.GetComponent<RectTransform>().pivot = normalizedPointScreen;

        



       transform.GetComponent<RectTransform>().position = data.position;


        point = cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, cam.nearClipPlane));
        point.z = 3.38f;


       // The clamped x is shifted so the screen centre becomes 0; e.g. width 1080 and x 810 give
       // 270, which the next step scales to 270 / 540 * 0.12 = 0.06.
       relMousePosition = Mathf.Clamp(Input.mousePosition.x, 0, Screen.width);


        if(relMousePosition == Screen.width / 2)
        {
            relMousePosition = 0;
        }
        else
        {
            relMousePosition -= Screen.width / 2;
        }

        Debug.Log(relMousePosition);

        // The screen's edges give ±0.12.
        relX = (Mathf.Clamp(relMousePosition / (Screen.width / 2) * 0.12f, -0.12f, 0.12f));

  

        cube.transform.localPosition = new Vector3(relX, cube.transform.localPosition.y, cube.transform.localPosition.z);



    }

    public void OnEndDrag(PointerEventData data)
    {

    }

    public void OnPointerDown(PointerEventData eventData)
    {
        Vector2 localPoint;

        RectTransformUtility.ScreenPointToLocalPointInRectangle(transform.GetComponent<RectTransform>(), Input.mousePosition, eventData.pressEventCamera, out localPoint);

        // localPoint is measured from the pivot; its negation is normalized against the rect and
        // then mirrored, giving the pivot that OnDrag applies.
        normalizedPoint = Rect.PointToNormalized(transform.GetComponent<RectTransform>().rect, -localPoint);

        normalizedPointScreen.x = 1f - normalizedPoint.x;
        normalizedPointScreen.y = 1f - normalizedPoint.y;



    }

    public void OnPointerUp(PointerEventData eventData)
    {
        cube.transform.position = originalPositon;

        transform.GetComponent<RectTransform>().pivot = rectReference.pivot;

        transform.GetComponent<RectTransform>().position = rectReference.position;



        cube.transform.localPosition = originalPositon;

    }



}
