/*
 * Forwards 2D collisions to a named method. When the configured phase fires and the other
 * collider's tag is listed, SendMessageUpwards calls messageName on this object and its ancestors,
 * passing the other collider.
 */
using UnityEngine;

/// <summary>
/// 碰撞消息2D
/// </summary>
public class CollisionMessage2D : MonoBehaviour
{
    public E_CollisionType type;//碰撞枚举类型
    public string[] tags;//tag筛选条件
    public string messageName = string.Empty;//消息方法名

    private void OnCollisionEnter2D (Collision2D other)
    {
        if (type == E_CollisionType.enter) {
            // Enter sends once and returns on the first matching tag.
            for (int i = 0; i < tags.Length; i++) {
                if (tags [i] == other.collider.tag) {
                    gameObject.SendMessageUpwards (messageName, other.collider);
                    return;
                }
            }
        }
    }

    private void OnCollisionStay2D (Collision2D other)
    {
        if (type == E_CollisionType.stay) {
            // Unlike enter, stay has no early return, so a tag listed twice sends twice; stay also
            // repeats every physics step while contact lasts.
            for (int i = 0; i < tags.Length; i++) {
                if (tags [i] == other.collider.tag) {
                    gameObject.SendMessageUpwards (messageName, other.collider);
                }
            }
        }
    }

    private void OnCollisionExit2D (Collision2D other)
    {
        if (type == E_CollisionType.exit) {
            for (int i = 0; i < tags.Length; i++) {
                if (tags [i] == other.collider.tag) {
                    gameObject.SendMessageUpwards (messageName, other.collider);
                }
            }
        }
    }
    /// <summary>
    /// 碰撞类型
    /// </summary>
    public enum E_CollisionType
    {
        enter,
        stay,
        exit
    }

}
