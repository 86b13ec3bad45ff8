/*
 * Moves the holiday strip horizontally to the stored position of the chosen month plus 540,
 * underlines only that month, and asks UI to recolor the month names.
 */
using UnityEngine;

public class HolidayManager : MonoBehaviour
{

    float currentPosition;
    public float speed;

    public float[] monthPositions;

    public GameObject[] underlines;

    public void ChangePosition(int monthNumber)
    {
        transform.position = new Vector2(monthPositions[monthNumber] + 540, transform.position.y);
        
        // Expects underlines to hold at least twelve entries.
        for (int i = 0; i < 12; i++)
        {
            if (i != monthNumber)
            {
                underlines[i].SetActive(false);
            }
            else if (i == monthNumber)
            {
                underlines[i].SetActive(true);
            }
        }

        UI.ChangeColorMonthNames(monthNumber);
    }
}
