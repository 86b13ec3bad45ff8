/*
 * When a search runs, hides the month calendar and shows one full holiday list under the canvas.
 * Whenever the search field is empty, the calendar comes back. alreadySpawned stops Search from
 * creating a second list.
 */
using UnityEngine;
using UnityEngine.UI;

public class SearchOption : MonoBehaviour
{
    public GameObject months;
    public GameObject monthNames;

    public GameObject allHolidays;
    public GameObject canvas;

    public InputField searchTextField;

    bool alreadySpawned;
    GameObject holidays;
    
    public void Search()
    {
        if (searchTextField.text != null)
        {
            months.SetActive(false);
            monthNames.SetActive(false);

            if (!alreadySpawned)
            {
                holidays = Instantiate(allHolidays, new Vector2(540, 810), Quaternion.identity);
                holidays.transform.SetParent(canvas.transform);

                alreadySpawned = true;
            }
        }
        else if (searchTextField.text == null)
        {
            months.SetActive(true);
            monthNames.SetActive(true);
            Destroy(holidays);
            alreadySpawned = false;
            Debug.Log("hfkahd");
        }
    }

    void Update()
    {
        // This check runs every frame, so clearing the field destroys the list and shows the
        // months again without a call to Search, and lets the next Search create a new list.
        if (searchTextField.text == string.Empty)
        {
            months.SetActive(true);
            monthNames.SetActive(true);
            Destroy(holidays);
            alreadySpawned = false;
        }
    }
}
