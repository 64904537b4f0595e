/*
 * Shows or hides the star icons for twelve levels, three Images per level, by turning their
 * GameObjects on or off. Start stores the component in the static instance field, which is how
 * other code reaches setStar. Each setStar call writes all three stars of one level, so a level's
 * display depends only on the most recent call for it. Calls made before Start has run find
 * instance null. A level number outside 1 to 12 matches no case and changes nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class AwardingStars : MonoBehaviour {
    /// <summary>
    /// Holds null until this component's Start runs. If several copies start, the last one to start
    /// replaces the others.
    /// </summary>
    public static AwardingStars instance = null;

    /// <summary>
    /// Fields are grouped by level, with Star1 to Star3 in the order they light up. setStar reads
    /// .gameObject on each field with no null check, so all three fields of a level must be
    /// assigned before that level is set.
    /// </summary>
    public Image level1Star1;
    public Image level1Star2;
    public Image level1Star3;
    public Image level2Star1;
    public Image level2Star2;
    public Image level2Star3;
    public Image level3Star1;
    public Image level3Star2;
    public Image level3Star3;
    public Image level4Star1;
    public Image level4Star2;
    public Image level4Star3;
    public Image level5Star1;
    public Image level5Star2;
    public Image level5Star3;
    public Image level6Star1;
    public Image level6Star2;
    public Image level6Star3;
    public Image level7Star1;
    public Image level7Star2;
    public Image level7Star3;
    public Image level8Star1;
    public Image level8Star2;
    public Image level8Star3;
    public Image level9Star1;
    public Image level9Star2;
    public Image level9Star3;
    public Image level10Star1;
    public Image level10Star2;
    public Image level10Star3;
    public Image level11Star1;
    public Image level11Star2;
    public Image level11Star3;
    public Image level12Star1;
    public Image level12Star2;
    public Image level12Star3;

    void Start() {
        // This is the only place instance is assigned. Nothing in this class resets it to null.
        instance = this; // Set It
    }

    /// <summary>
    /// The switch on level selects which three fields to change, and numStars is then compared
    /// exactly against 3, 2 and 1. Because every branch sets all three stars, lowering a count
    /// hides stars that were shown: setStar(4, 3) followed by setStar(4, 1) leaves only level4Star1
    /// visible.
    /// </summary>
    public void setStar(int level, int numStars) {
            switch(level) {
                case 1:
                    // Only the exact values 3, 2 and 1 light any star. Other values, including
                    // counts above three, fall to the final else.
                    if(numStars == 3) {
                        level1Star1.gameObject.SetActive(true);
                        level1Star2.gameObject.SetActive(true);
                        level1Star3.gameObject.SetActive(true);
                    }
                    else if(numStars == 2) {
                        level1Star1.gameObject.SetActive(true);
                        level1Star2.gameObject.SetActive(true);
                        level1Star3.gameObject.SetActive(false);
                    }
                    else if(numStars == 1) {
                        level1Star1.gameObject.SetActive(true);
                        level1Star2.gameObject.SetActive(false);
                        level1Star3.gameObject.SetActive(false);
                    }
                    else {
                        level1Star1.gameObject.SetActive(false);
                        level1Star2.gameObject.SetActive(false);
                        level1Star3.gameObject.SetActive(false);
                    }
                break;
                // As for level 1, a count of n lights the first n stars in order. For example, 2
                // turns on Star1 and Star2 and turns off Star3.
                case 2:
                    if(numStars == 3) {
                        level2Star1.gameObject.SetActive(true);
                        level2Star2.gameObject.SetActive(true);
                        level2Star3.gameObject.SetActive(true);
                    }
                    else if(numStars == 2) {
                        level2Star1.gameObject.SetActive(true);
                        level2Star2.gameObject.SetActive(true);
                        level2Star3.gameObject.SetActive(false);
                    }
                    else if(numStars == 1) {
                        level2Star1.gameObject.SetActive(true);
                        level2Star2.gameObject.SetActive(false);
                        level2Star3.gameObject.SetActive(false);
                    }
                    else {
                        level2Star1.gameObject.SetActive(false);
                        level2Star2.gameObject.SetActive(false);
                        level2Star3.gameObject.SetActive(false);
                    }
                break;
                // Each case refers only to its own level's trio of fields. When editing or copying
                // a case, all twelve field references in its four branches must use the same level
                // number, or another level's stars will change instead.
                case 3:
                        if(numStars == 3) {
                        level3Star1.gameObject.SetActive(true);
                        level3Star2.gameObject.SetActive(true);
                        level3Star3.gameObject.SetActive(true);
                    }
                    else if(numStars == 2) {
                        level3Star1.gameObject.SetActive(true);
                        level3Star2.gameObject.SetActive(true);
                        level3Star3.gameObject.SetActive(false);
                    }
                    else if(numStars == 1) {
                        level3Star1.gameObject.SetActive(true);
                        level3Star2.gameObject.SetActive(false);
                        level3Star3.gameObject.SetActive(false);
                    }
                    else {
                        level3Star1.gameObject.SetActive(false);
                        level3Star2.gameObject.SetActive(false);
                        level3Star3.gameObject.SetActive(false);
                    }
                break;
                // Levels 4 to 12 repeat the same four branches.
                case 4:
                    if(numStars == 3) {
                        level4Star1.gameObject.SetActive(true);
                        level4Star2.gameObject.SetActive(true);
                        level4Star3.gameObject.SetActive(true);
                    }
                    else if(numStars == 2) {
                        level4Star1.gameObject.SetActive(true);
                        level4Star2.gameObject.SetActive(true);
                        level4Star3.gameObject.SetActive(false);
                    }
                    else if(numStars == 1) {
                        level4Star1.gameObject.SetActive(true);
                        level4Star2.gameObject.SetActive(false);
                        level4Star3.gameObject.SetActive(false);
                    }
                    else {
                        level4Star1.gameObject.SetActive(false);
                        level4Star2.gameObject.SetActive(false);
                        level4Star3.gameObject.SetActive(false);
                    }
                break;
                case 5:
                    if(numStars == 3) {
                        level5Star1.gameObject.SetActive(true);
                        level5Star2.gameObject.SetActive(true);
                        level5Star3.gameObject.SetActive(true);
                    }
                    else if(numStars == 2) {
                        level5Star1.gameObject.SetActive(true);
                        level5Star2.gameObject.SetActive(true);
                        level5Star3.gameObject.SetActive(false);
                    }
                    else if(numStars == 1) {
                        level5Star1.gameObject.SetActive(true);
                        level5Star2.gameObject.SetActive(false);
                        level5Star3.gameObject.SetActive(false);
                    }
                    else {
                        level5Star1.gameObject.SetActive(false);
                        level5Star2.gameObject.SetActive(false);
                        level5Star3.gameObject.SetActive(false);
                    }
                break;
                case 6:
                    if(numStars == 3) {
                        level6Star1.gameObject.SetActive(true);
                        level6Star2.gameObject.SetActive(true);
                        level6Star3.gameObject.SetActive(true);
                    }
                    else if(numStars == 2) {
                        level6Star1.gameObject.SetActive(true);
                        level6Star2.gameObject.SetActive(true);
                        level6Star3.gameObject.SetActive(false);
                    }
                    else if(numStars == 1) {
                        level6Star1.gameObject.SetActive(true);
                        level6Star2.gameObject.SetActive(false);
                        level6Star3.gameObject.SetActive(false);
                    }
                    else {
                        level6Star1.gameObject.SetActive(false);
                        level6Star2.gameObject.SetActive(false);
                        level6Star3.gameObject.SetActive(false);
                    }
                break;
                case 7:
                    if(numStars == 3) {
                        level7Star1.gameObject.SetActive(true);
                        level7Star2.gameObject.SetActive(true);
                        level7Star3.gameObject.SetActive(true);
                    }
                    else if(numStars == 2) {
                        level7Star1.gameObject.SetActive(true);
                        level7Star2.gameObject.SetActive(true);
                        level7Star3.gameObject.SetActive(false);
                    }
                    else if(numStars == 1) {
                        level7Star1.gameObject.SetActive(true);
                        level7Star2.gameObject.SetActive(false);
                        level7Star3.gameObject.SetActive(false);
                    }
                    else {
                        level7Star1.gameObject.SetActive(false);
                        level7Star2.gameObject.SetActive(false);
                        level7Star3.gameObject.SetActive(false);
                    }
                break;
                case 8:
                    if(numStars == 3) {
                        level8Star1.gameObject.SetActive(true);
                        level8Star2.gameObject.SetActive(true);
                        level8Star3.gameObject.SetActive(true);
                    }
                    else if(numStars == 2) {
                        level8Star1.gameObject.SetActive(true);
                        level8Star2.gameObject.SetActive(true);
                        level8Star3.gameObject.SetActive(false);
                    }
                    else if(numStars == 1) {
                        level8Star1.gameObject.SetActive(true);
                        level8Star2.gameObject.SetActive(false);
                        level8Star3.gameObject.SetActive(false);
                    }
                    else {
                        level8Star1.gameObject.SetActive(false);
                        level8Star2.gameObject.SetActive(false);
                        level8Star3.gameObject.SetActive(false);
                    }
                break;
                case 9:
                    if(numStars == 3) {
                        level9Star1.gameObject.SetActive(true);
                        level9Star2.gameObject.SetActive(true);
                        level9Star3.gameObject.SetActive(true);
                    }
                    else if(numStars == 2) {
                        level9Star1.gameObject.SetActive(true);
                        level9Star2.gameObject.SetActive(true);
                        level9Star3.gameObject.SetActive(false);
                    }
                    else if(numStars == 1) {
                        level9Star1.gameObject.SetActive(true);
                        level9Star2.gameObject.SetActive(false);
                        level9Star3.gameObject.SetActive(false);
                    }
                    else {
                        level9Star1.gameObject.SetActive(false);
                        level9Star2.gameObject.SetActive(false);
                        level9Star3.gameObject.SetActive(false);
                    }
                break;
                // Levels 10 to 12 use two-digit field names, such as level10Star1. These must
                // match the case label just as the single-digit ones do.
                case 10:
                    if(numStars == 3) {
                        level10Star1.gameObject.SetActive(true);
                        level10Star2.gameObject.SetActive(true);
                        level10Star3.gameObject.SetActive(true);
                    }
                    else if(numStars == 2) {
                        level10Star1.gameObject.SetActive(true);
                        level10Star2.gameObject.SetActive(true);
                        level10Star3.gameObject.SetActive(false);
                    }
                    else if(numStars == 1) {
                        level10Star1.gameObject.SetActive(true);
                        level10Star2.gameObject.SetActive(false);
                        level10Star3.gameObject.SetActive(false);
                    }
                    else {
                        level10Star1.gameObject.SetActive(false);
                        level10Star2.gameObject.SetActive(false);
                        level10Star3.gameObject.SetActive(false);
                    }
                break;
                case 11:
                    if(numStars == 3) {
                        level11Star1.gameObject.SetActive(true);
                        level11Star2.gameObject.SetActive(true);
                        level11Star3.gameObject.SetActive(true);
                    }
                    else if(numStars == 2) {
                        level11Star1.gameObject.SetActive(true);
                        level11Star2.gameObject.SetActive(true);
                        level11Star3.gameObject.SetActive(false);
                    }
                    else if(numStars == 1) {
                        level11Star1.gameObject.SetActive(true);
                        level11Star2.gameObject.SetActive(false);
                        level11Star3.gameObject.SetActive(false);
                    }
                    else {
                        level11Star1.gameObject.SetActive(false);
                        level11Star2.gameObject.SetActive(false);
                        level11Star3.gameObject.SetActive(false);
                    }
                break;
                // 12 is the highest level handled. The switch has no default, so setStar(13, 2) or
                // setStar(0, 3) returns without touching any star.
                case 12:
                    if(numStars == 3) {
                        level12Star1.gameObject.SetActive(true);
                        level12Star2.gameObject.SetActive(true);
                        level12Star3.gameObject.SetActive(true);
                    }
                    else if(numStars == 2) {
                        level12Star1.gameObject.SetActive(true);
                        level12Star2.gameObject.SetActive(true);
                        level12Star3.gameObject.SetActive(false);
                    }
                    else if(numStars == 1) {
                        level12Star1.gameObject.SetActive(true);
                        level12Star2.gameObject.SetActive(false);
                        level12Star3.gameObject.SetActive(false);
                    }
                    else {
                        level12Star1.gameObject.SetActive(false);
                        level12Star2.gameObject.SetActive(false);
                        level12Star3.gameObject.SetActive(false);
                    }
                break;
            }
     }
}
