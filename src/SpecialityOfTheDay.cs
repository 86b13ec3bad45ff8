/*
 * Sets a UI Text to the name of a festival or observance when the device's local date matches one
 * of 83 fixed month/day pairs, and to "Have a nice day!" on every other day. Start caches the Text
 * on the same GameObject, and Update reads the clock every frame and walks one if/else chain. The
 * year is never checked, so each label comes back on the same calendar day every year, and the
 * text changes within a frame of local midnight.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpecialityOfTheDay : MonoBehaviour {

    /// <summary>
    /// Snapshot of DateTime.Now, taken again on every Update; no other method in this class reads
    /// it.
    /// </summary>
    System.DateTime dateValue;
    /// <summary>
    /// Calendar month from the snapshot, 1 to 12, compared together with date in every branch
    /// below.
    /// </summary>
    int month;
    /// <summary>
    /// Day of the month from the snapshot, 1 to 31; on its own it is ambiguous, so it is only ever
    /// tested together with month.
    /// </summary>
    int date;
    /// <summary>
    /// Target label, cached once in Start so Update does not look up the component every frame.
    /// </summary>
    Text txt;
	// Use this for initialization
	void Start () {
        // A Text component must sit on the same GameObject, because Update writes to txt every
        // frame without checking for null.
        txt = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
        // DateTime.Now is the device's local time, so the shown label follows the user's time
        // zone; the text is reassigned every frame even when the day has not changed.
        dateValue = System.DateTime.Now;
        month = dateValue.Month;
        date = dateValue.Day;
        // Each test needs both parts to match: day 13, for example, gives "Bhogi" in January,
        // "Maha Shivratri" in February, "Biju Festival" in April and "Ganesh Chaturthi" in
        // September. No month/day pair appears twice in the chain, so at most one branch can
        // match, and reordering the branches would not change any result.
        if (date == 1 && month == 1)
        {
            txt.text = "New Year";
        }
        else if (date == 2 && month == 1)
        {
            txt.text = "Mannam Jayanthi";
        }
        else if (date == 12 && month == 1)
        {
            txt.text = "Swami Vivekananda Birthday";
        }
        else if (date == 13 && month == 1)
        {
            txt.text = "Bhogi";
        }
        else if (date == 14 && month == 1)
        {
            txt.text = "Pongal";
        }
        else if (date == 16 && month == 1)
        {
            txt.text = "Thiruvallur Day";
        }
        else if (date == 17 && month == 1)
        {
            txt.text = "Uzhavar Tirunal";
        }
        else if (date == 22 && month == 1)
        {
            txt.text = "Vasanth Panchami";
        }
        else if (date == 23 && month == 1)
        {
            txt.text = "Subhash Chandrabose Birthday";
        }
        else if (date == 24 && month == 1)
        {
            txt.text = "Chhotu Ram Jayanthi";
        }
        else if (date == 25 && month == 1)
        {
            txt.text = "Statehood Day";
        }
        else if (date == 26 && month == 1)
        {
            txt.text = "Republic Day";
        }
        else if (date == 31 && month == 1)
        {
            txt.text = "Me-dam-me-phi";
        }
        else if (date == 10 && month == 2)
        {
            txt.text = "Dayanand Saraswati Jayanthi";
        }
        else if (date == 13 && month == 2)
        {
            txt.text = "Maha Shivratri";
        }
        else if (date == 16 && month == 2)
        {
            txt.text = "Losar";
        }
        else if (date == 19 && month == 2)
        {
            txt.text = "Shivaji Maharaj Jayanti";
        }
        else if (date == 1 && month == 3)
        {
            txt.text = "Doljatra";
        }
        else if (date == 2 && month == 3)
        {
            txt.text = "Holi";
        }
        else if (date == 18 && month == 3)
        {
            txt.text = "Ugadi";
        }
        else if (date == 22 && month == 3)
        {
            txt.text = "Bihar Divas";
        }
        else if (date == 25 && month == 3)
        {
            txt.text = "Ram Navami";
        }
        else if (date == 29 && month == 3)
        {
            txt.text = "Mahavir Jayanti";
        }
        else if (date == 30 && month == 3)
        {
            txt.text = "Good Friday";
        }
        else if (date == 1 && month == 4)
        {
            txt.text = "April Fool's Day";
        }
        else if (date == 5 && month == 4)
        {
            txt.text = "Jagjivan Ram Birthday";
        }
        else if (date == 13 && month == 4)
        {
            txt.text = "Biju Festival";
        }
        else if (date == 14 && month == 4)
        {
            txt.text = "Bengali New Year";
        }
        else if (date == 15 && month == 4)
        {
            txt.text = "Himachal Day";
        }
        else if (date == 18 && month == 4)
        {
            txt.text = "Parashurama Jayanti";
        }
        else if (date == 19 && month == 4)
        {
            txt.text = "Basava Jayanthi";
        }
        else if (date == 23 && month == 4)
        {
            txt.text = "Gariya Puja";
        }
        else if (date == 1 && month == 5)
        {
            txt.text = "May Day";
        }
        else if (date == 7 && month == 5)
        {
            txt.text = "Rabindranath Tagore Birthday";
        }
        else if (date == 16 && month == 5)
        {
            txt.text = "State Day";
        }
        else if (date == 29 && month == 5)
        {
            txt.text = "Buddha Purnima";
        }
        else if (date == 8 && month == 6)
        {
            txt.text = "Jumat-Ul-Wida";
        }
        else if (date == 14 && month == 6)
        {
            txt.text = "Pahili Raja";
        }
        else if (date == 15 && month == 6)
        {
            txt.text = "Idul Fitr";
        }
        else if (date == 16 && month == 6)
        {
            txt.text = "Maharana Pratap Jayanthi";
        }
        else if (date == 28 && month == 6)
        {
            txt.text = "Kabir Jayanthi";
        }
        else if (date == 14 && month == 7)
        {
            txt.text = "Ratha Yatra";
        }
        else if (date == 20 && month == 7)
        {
            txt.text = "Kharchi Puja";
        }
        else if (date == 3 && month == 8)
        {
            txt.text = "Ker Puja";
        }
        else if (date == 11 && month == 8)
        {
            txt.text = "Karkkadaka Vavu";
        }
        else if (date == 15 && month == 8)
        {
            txt.text = "Independence Day";
        }
        else if (date == 17 && month == 8)
        {
            txt.text = "Parsi New Year";
        }
        else if (date == 22 && month == 8)
        {
            txt.text = "Idul Juha";
        }
        else if (date == 24 && month == 8)
        {
            txt.text = "First Onam";
        }
        else if (date == 25 && month == 8)
        {
            txt.text = "Thiruvonam";
        }
        else if (date == 26 && month == 8)
        {
            txt.text = "Raksha Bandan";
        }
        else if (date == 27 && month == 8)
        {
            txt.text = "Narayana Guru Jayanthi";
        }
        else if (date == 2 && month == 9)
        {
            txt.text = "Sri Krishna Jayanthi";
        }
        else if (date == 3 && month == 9)
        {
            txt.text = "Janmashtami";
        }
        else if (date == 10 && month == 9)
        {
            txt.text = "Birthday of Chandji";
        }
        else if (date == 11 && month == 9)
        {
            txt.text = "Muharram";
        }
        else if (date == 12 && month == 9)
        {
            txt.text = "Teej";
        }
        else if (date == 13 && month == 9)
        {
            txt.text = "Ganesh Chaturthi";
        }
        else if (date == 14 && month == 9)
        {
            txt.text = "Nuakhai";
        }
        else if (date == 20 && month == 9)
        {
            txt.text = "Muhrram (10th Day)";
        }
        else if (date == 21 && month == 9)
        {
            txt.text = "Narayana Guru Samadhi";
        }
        else if (date == 28 && month == 9)
        {
            txt.text = "Bhagat Singh Birthday";
        }
        else if (date == 2 && month == 10)
        {
            txt.text = "Mahatma Gandhi Jayanthi";
        }
        else if (date == 9 && month == 10)
        {
            txt.text = "Mahalaya";
        }
        else if (date == 10 && month == 10)
        {
            txt.text = "Maharaja Agrasen Jayanthi";
        }
        else if (date == 16 && month == 10)
        {
            txt.text = "Maha Saptami";
        }
        else if (date == 17 && month == 10)
        {
            txt.text = "Durgastami";
        }
        else if (date == 18 && month == 10)
        {
            txt.text = "Dusshera";
        }
        else if (date == 19 && month == 10)
        {
            txt.text = "Durga Puja";
        }
        else if (date == 24 && month == 10)
        {
            txt.text = "Lakshmi Puja";
        }
        else if (date == 31 && month == 10)
        {
            txt.text = "Sardar Vallabhai Patel Birthday";
        }
        else if (date == 1 && month == 11)
        {
            txt.text = "Haryana Day";
        }
        else if (date == 6 && month == 11)
        {
            txt.text = "Narak Chaturdashi";
        }
        else if (date == 7 && month == 11)
        {
            txt.text = "Deepavali";
        }
        else if (date == 8 && month == 11)
        {
            txt.text = "Vikram Samvat New Year";
        }
        else if (date == 9 && month == 11)
        {
            txt.text = "Bhai Bij";
        }
        else if (date == 14 && month == 11)
        {
            txt.text = "Chhath Puja";
        }
        else if (date == 20 && month == 11)
        {
            txt.text = "Id-e-Milad";
        }
        else if (date == 21 && month == 11)
        {
            txt.text = "Eid-e-Meeladun Nabi";
        }
        else if (date == 23 && month == 11)
        {
            txt.text = "Guru Nanak Birthday";
        }
        else if (date == 3 && month == 12)
        {
            txt.text = "World Disabled Day";
        }
        else if (date == 25 && month == 12)
        {
            txt.text = "Christmas Day";
        }
        else if (date == 26 && month == 12)
        {
            txt.text = "Boxing Day";
        }
        else
        {
            txt.text = "Have a nice day!";
        }

    }
}
