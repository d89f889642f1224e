/*
 * Shows an on-screen info panel for the door whose DoorScript sits on the same GameObject. Start
 * caches that component. While the component's enter flag is set, OnGUI either reports the door as
 * locked or lists its type, open style, open direction and trigger tags as stacked labels.
 */
using System;
[System.Serializable]
public class DoorInfo : UnityEngine.MonoBehaviour {
    DoorScript doorScript;
    /// <summary>
    /// Must run before OnGUI reads doorScript. A GameObject without a DoorScript leaves the field
    /// null, and OnGUI then fails on its first access.
    /// </summary>
    public virtual  void Start() {
        doorScript = this.gameObject.GetComponent<DoorScript>();
    }
    public virtual  void OnGUI() {
        // Rows are 20 pixels apart. With three tags, the tags land at y 100, 120 and 140 and the
        // closing underline at 150; with no tags, the underline sits at 90.
        int underlineOffset = 0;
        int tagNumber = 0;
        int tagRowOffset = 0;
        if (doorScript.enter) {
            if (!doorScript.Lock) {
                UnityEngine.GUI.Label(new UnityEngine.Rect(5, 0, 400, 23), "DOOR INFO:  " + this.gameObject.name);
                // Uses the same rect as the heading, so the underscores draw over it as an
                // underline.
                UnityEngine.GUI.Label(new UnityEngine.Rect(5, 0, 400, 23), "_______________________________________________________");
                UnityEngine.GUI.Label(new UnityEngine.Rect(5, 20, 400, 20), "Door Type:\t\t\t  " + doorScript.DoorType.ToString());
                if (doorScript.openStyle==OpenStyle.Automatic) {
                    UnityEngine.GUI.Label(new UnityEngine.Rect(5, 40, 400, 20), "Open Style:   \t  " + doorScript.openStyle.ToString());
                }
                else {
                    UnityEngine.GUI.Label(new UnityEngine.Rect(5, 40, 400, 20), "Open Style:   \t  " + doorScript.openStyle.ToString() + "  - press  " + " ( " + doorScript.key + " ) " + "  to open/close the door");
                };
                UnityEngine.GUI.Label(new UnityEngine.Rect(5, 60, 400, 20), "Open Direction:   " + doorScript.openDir.ToString());
                UnityEngine.GUI.Label(new UnityEngine.Rect(5, 80, 400, 23), "Trigger Tags:   ");
                for (int tagIndex = 0; tagIndex < doorScript.tags.Length; tagIndex++) {
                    underlineOffset += 20;
                    tagNumber++;
                    tagRowOffset += 20;
                    UnityEngine.GUI.Label(new UnityEngine.Rect(5, 80 + tagRowOffset, 400, 20), tagNumber + " - " + doorScript.tags[tagIndex].ToString());
                };
                UnityEngine.GUI.Label(new UnityEngine.Rect(5, 90 + underlineOffset, 400, 23), "_______________________________________________________");
            }
            else {
                UnityEngine.GUI.Label(new UnityEngine.Rect(5, 0, 400, 23), "This door is locked");
            };
        };
    }
    public virtual void Main() { }
}
