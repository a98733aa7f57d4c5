/*
 * Shows or hides the four quarters of a coin circle from four flags. Create looks two levels below
 * each child: a grandchild named "Left" uses the left flags and any other name the right ones.
 * Beneath those, a child named "Up" takes the up flag and any other name the down flag.
 */
using UnityEngine;

public class LCoinCircle : Coins {
    private GameObject left;
    private GameObject right;

    public bool showLeftUp = true;
    public bool showLeftDown = true;
    public bool showRightUp = true;
    public bool showRightDown = true;

    public override void Create() {
        // Only the great-grandchildren are toggled; the children and grandchildren keep their
        // active state.
        foreach (Transform obj in transform) {
            foreach (Transform go in obj) {
                if (go.gameObject.name == "Left") {
                    foreach (Transform goo in go) {
                        if (goo.gameObject.name == "Up") {
                            goo.gameObject.SetActiveRecursively(showLeftUp);
                        } else {
                            goo.gameObject.SetActiveRecursively(showLeftDown);
                        }
                    }
                } else {
                    foreach (Transform goo in go) {
                        if (goo.gameObject.name == "Up") {
                            goo.gameObject.SetActiveRecursively(showRightUp);
                        } else {
                            goo.gameObject.SetActiveRecursively(showRightDown);
                        }
                    }
                }
            }
        }
    }

}
