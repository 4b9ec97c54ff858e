/*
 * Tracks up to two colors picked by touching objects tagged Blue, Red, Green or Violet while
 * holding E, and shows the choice in a UI Text on the same object. All the work happens in
 * OnCollisionEnter2D, which reads the four collected flags and the count num together. With num at
 * 0 the touched color becomes the first pick; with num at 1 a different color completes a pair,
 * while touching the held color again drops it. Holding F at contact clears everything.
 */
using UnityEngine;
using UnityEngine.UI;

public class interact : MonoBehaviour
{
    /// <summary>
    /// Replaced in Start by the Text on this GameObject, so any value set in the Inspector is
    /// overwritten.
    /// </summary>
    public Text light;
    /// <summary>
    /// Each flag is 1 while that color is held and 0 otherwise.
    /// </summary>
    private int collectedB, collectedR, collectedG, collectedV;
    /// <summary>
    /// Number of colors held, from 0 to 2; it always equals how many of the four flags are 1, so at
    /// num 1 exactly one flag is set.
    /// </summary>
    private int num;

    // Start is called before the first frame update
    void Start()
    {
        // Needs a Text component on this same GameObject, because every later update writes
        // light.text.
        light = GetComponent<Text>();
    }

    /// <summary>
    /// Runs only on the frame contact begins, so E or F must already be held at that moment;
    /// holding the key while staying in contact does nothing.
    /// </summary>
    void OnCollisionEnter2D(Collision2D coll)
    {
        // First pick: the tag matches at most one branch, and setting num to 1 also blocks the
        // later checks.
        if (Input.GetKey(KeyCode.E) && num == 0)
        {
            if (coll.gameObject.tag == "Blue" && num == 0)
            {
                light.text = "Blue &";
                collectedB = 1;
                num = 1;
            }
            if (coll.gameObject.tag == "Red" && num == 0)
            {
                light.text = "Red &";
                collectedR = 1;
                num = 1;
            }
            if (coll.gameObject.tag == "Violet" && num == 0)
            {
                light.text = "Violet &";
                collectedV = 1;
                num = 1;
            }
            if (coll.gameObject.tag == "Green" && num == 0)
            {
                light.text = "Green &";
                collectedG = 1;
                num = 1;
            }
        }
        else if (Input.GetKey(KeyCode.E))
        {
            // Reached only when E is held and num is not 0; every check needs num 1, so at num 2
            // the pair stays fixed until F. Example: Violet held, touch Blue, this check matches,
            // the text becomes "Violet & Blue" and num becomes 2, so the later Blue checks fail.
            if (coll.gameObject.tag == "Blue" && num == 1 && collectedB != 1 && collectedV == 1)
            {
                light.text = "Violet & Blue";
                collectedB = 1;
                num = 2;
            }
            if (coll.gameObject.tag == "Blue" && num == 1 && collectedB != 1 && collectedG == 1)
            {
                light.text = "Green & Blue";
                collectedB = 1;
                num = 2;
            }
            if (coll.gameObject.tag == "Blue" && num == 1 && collectedB != 1 && collectedR == 1)
            {
                light.text = "Red & Blue";
                collectedB = 1;
                num = 2;
            }
            // Touching the color already held with num 1 drops it, which brings the state back to
            // empty.
            if (coll.gameObject.tag == "Blue" && num == 1 && collectedB == 1)
            {
                light.text = string.Empty;
                collectedB = 0;
                num = 0;
            }
            if (coll.gameObject.tag == "Red" && num == 1 && collectedR != 1 && collectedV == 1)
            {
                light.text = "Violet & Red";
                collectedR = 1;
                num = 2;
            }
            if (coll.gameObject.tag == "Red" && num == 1 && collectedR != 1 && collectedG == 1)
            {
                light.text = "Green & Red";
                collectedR = 1;
                num = 2;
            }
            if (coll.gameObject.tag == "Red" && num == 1 && collectedR != 1 && collectedB == 1)
            {
                light.text = "Blue & Red";
                collectedR = 1;
                num = 2;
            }
            if (coll.gameObject.tag == "Red" && num == 1 && collectedR == 1)
            {
                light.text = string.Empty;
                collectedR = 0;
                num = 0;
            }
            if (coll.gameObject.tag == "Green" && num == 1 && collectedG != 1 && collectedV == 1)
            {
                light.text = "Violet & Green";
                collectedG = 1;
                num = 2;
            }
            if (coll.gameObject.tag == "Green" && num == 1 && collectedG != 1 && collectedB == 1)
            {
                light.text = "Blue & Green";
                collectedG = 1;
                num = 2;
            }
            if (coll.gameObject.tag == "Green" && num == 1 && collectedG != 1 && collectedR == 1)
            {
                light.text = "Red & Green";
                collectedG = 1;
                num = 2;
            }
            if (coll.gameObject.tag == "Green" && num == 1 && collectedG == 1)
            {
                light.text = string.Empty;
                collectedG = 0;
                num = 0;
            }
            if (coll.gameObject.tag == "Violet" && num == 1 && collectedV != 1 && collectedB == 1)
            {
                light.text = "Blue & Violet";
                collectedV = 1;
                num = 2;
            }
            if (coll.gameObject.tag == "Violet" && num == 1 && collectedV != 1 && collectedG == 1)
            {
                light.text = "Green & Violet";
                collectedV = 1;
                num = 2;
            }
            if (coll.gameObject.tag == "Violet" && num == 1 && collectedV != 1 && collectedR == 1)
            {
                light.text = "Red & Violet";
                collectedV = 1;
                num = 2;
            }
            if (coll.gameObject.tag == "Violet" && num == 1 && collectedV == 1)
            {
                light.text = string.Empty;
                collectedV = 0;
                num = 0;
            }
        }
        // Checked after the E branches, so holding F with E clears the pick made in the same
        // collision.
        if (Input.GetKey(KeyCode.F))
        {
            light.text = string.Empty;
            collectedV = 0;
            collectedR = 0;
            collectedB = 0;
            collectedG = 0;
            num = 0;
        }
    }
}
