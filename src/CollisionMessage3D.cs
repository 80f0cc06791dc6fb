/*
 * Works like the 2D collision forwarder for 3D physics: a collision in the selected phase whose
 * other collider carries one of the listed tags triggers messageName through SendMessageUpwards,
 * with that Collider as the argument.
 */
using UnityEngine;

/// <summary>
/// 碰撞消息3D
/// </summary>
public class CollisionMessage3D : MonoBehaviour
{
    public E_CollisionType type;//碰撞类型
    public string[] tags;//碰撞对象tag过滤
    public string messageName = string.Empty;//消息

    private void OnCollisionEnter (Collision other)
    {
        if (type == E_CollisionType.enter) {
            // An empty tags array means no message is ever sent.
            for (int i = 0; i < tags.Length; i++) {
                if (tags [i] == other.collider.tag) {
                    gameObject.SendMessageUpwards (messageName, other.collider);
                    return;
                }
            }
        }
    }

    private void OnCollisionStay (Collision other)
    {
        if (type == E_CollisionType.stay) {
            for (int i = 0; i < tags.Length; i++) {
                if (tags [i] == other.collider.tag) {
                    gameObject.SendMessageUpwards (messageName, other.collider);
                }
            }
        }
    }

    private void OnCollisionExit (Collision other)
    {
        if (type == E_CollisionType.exit) {
            // Exit, like stay, keeps looping after a match, so duplicate entries in tags produce
            // duplicate messages.
            for (int i = 0; i < tags.Length; i++) {
                if (tags [i] == other.collider.tag) {
                    gameObject.SendMessageUpwards (messageName, other.collider);
                }
            }
        }
    }

    public enum E_CollisionType
    {
        enter,
        stay,
        exit
    }
}
