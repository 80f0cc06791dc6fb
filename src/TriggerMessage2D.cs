/*
 * Forwards 2D trigger events. In the selected phase, if the other collider's tag is in tags,
 * SendMessageUpwards calls messageName on this object and its ancestors with that Collider2D.
 */
using UnityEngine;

/// <summary>
/// 出发器2D消息
/// </summary>
public class TriggerMessage2D : MonoBehaviour
{
    public E_TriggerType type;//触发类型
    public string[] tags;//需要检测的tags
    public string messageName = string.Empty;//消息方法名

    private void OnTriggerEnter2D (Collider2D other)
    {
        if (type == E_TriggerType.enter) {
            for (int i = 0; i < tags.Length; i++) {	
                if (tags [i] == other.tag) {
                    gameObject.SendMessageUpwards (messageName, other);
                    // Enter stops at the first match, so it sends at most one message per contact.
                    break;
                }
            }
        }
    }

    private void OnTriggerStay2D (Collider2D other)
    {
        if (type == E_TriggerType.stay) {
            for (int i = 0; i < tags.Length; i++) {
                // Stay and exit send once per matching entry, and stay repeats each physics step
                // while overlapping.
                if (tags [i] == other.tag) {
                    gameObject.SendMessageUpwards (messageName, other);
                }
            }
        }
    }

    private void OnTriggerExit2D (Collider2D other)
    {
        if (type == E_TriggerType.exit) {
            for (int i = 0; i < tags.Length; i++) {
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
