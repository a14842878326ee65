using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A month calendar for the history and report date fields. ShowCalendar opens it for one field;
/// picking a day writes that date into the field as d/M/yyyy and closes it.
/// </summary>
public class CalendarController : MonoBehaviour
{
    public static CalendarController Inst;
    public GameObject _calendarPanel;
    [SerializeField] private Text TxtMonthYear;
    Text target;
    DateTime month;

    void Awake()
    {
        Inst = this;
    }

    public void ShowCalendar(Text field)
    {
        target = field;
        // Opens on the month of the date already in the field, or on this month.
        DateTime date;
        if (!DateTime.TryParseExact(field.text, "d/M/yyyy", null, System.Globalization.DateTimeStyles.None, out date))
        {
            date = DateTime.Now;
        }
        month = new DateTime(date.Year, date.Month, 1);
        TxtMonthYear.text = month.ToString("MMMM yyyy");
        _calendarPanel.SetActive(true);
    }

    // Previous (-1) and next (+1) month buttons.
    public void CHANGE_MONTH(int step)
    {
        month = month.AddMonths(step);
        TxtMonthYear.text = month.ToString("MMMM yyyy");
    }

    // A day button of the shown month.
    public void SELECT_DAY(int day)
    {
        target.text = new DateTime(month.Year, month.Month, day).ToString("d/M/yyyy");
        _calendarPanel.SetActive(false);
    }
}
