/*
 * Forwards 3D trigger events filtered by tag: a trigger event in the chosen phase whose other
 * collider carries a listed tag calls messageName upwards with that Collider as argument.
 */
using UnityEngine;

/// <summary>
/// 触发器消息
/// </summary>
public class TriggerMessage3D : MonoBehaviour
{
    public E_TriggerType type;//触发器类型
    public string[] tags;//tag过滤
    public string messageName = string.Empty;//触发消息名

    private void OnTriggerEnter (Collider other)
    {
        if (type == E_TriggerType.enter) {
            for (int i = 0; i < tags.Length; i++) {	
                if (tags [i] == other.tag) {
                    gameObject.SendMessageUpwards (messageName, other);
                    // Only enter breaks after a match; the stay and exit loops keep going.
                    break;
                }
            }
        }
    }

    private void OnTriggerStay (Collider other)
    {
        if (type == E_TriggerType.stay) {
            for (int i = 0; i < tags.Length; i++) {
                if (tags [i] == other.tag) {
                    gameObject.SendMessageUpwards (messageName, other);
                }
            }
        }
    }

    private void OnTriggerExit (Collider other)
    {
        if (type == E_TriggerType.exit) {
            for (int i = 0; i < tags.Length; i++) {
                // A tag listed twice here sends the exit message twice.
                if (tags [i] == other.tag) {
                    gameObject.SendMessageUpwards (messageName, other);
                }
            }
        }
    }

    public enum E_TriggerType
    {
        enter,
        stay,
        exit
    }
}
