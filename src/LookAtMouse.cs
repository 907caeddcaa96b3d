using UnityEngine;

public class LookAtMouse : MonoBehaviour
{
    //Скрипт направляет пушку таким образом, чтобы оружие всегда смотрело на указатель мыши. Нужно это в первую очередь для того, чтобы реализовать механику прицела.
    private Vector3 mouse_pos;
    public Transform target;
    private Vector3 object_pos;
    private float angle;

    void Update()
    {
        mouse_pos = Input.mousePosition;
        // The angle below uses only x and y, so this z does not change it.
        mouse_pos.z = 5.23f; //The distance between the camera and object
        object_pos = Camera.main.WorldToScreenPoint(target.position);
        mouse_pos.x = mouse_pos.x - object_pos.x;
        mouse_pos.y = mouse_pos.y - object_pos.y;
        // The angle is from the target's screen position to the mouse, in pixels. A mouse straight
        // above the target gives 90°.
        angle = Mathf.Atan2(mouse_pos.y, mouse_pos.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));
    }
}
