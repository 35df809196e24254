/*
 * Reports both dropdowns' selected indexes in a label on button click.
 */
using TMPro;
using UnityEngine;

public class DropdownSample : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI text = default; 

    [SerializeField]
    private TMP_Dropdown dropdownWithoutPlaceholder = default;

    [SerializeField]
    private TMP_Dropdown dropdownWithPlaceholder = default;

    public void OnButtonClick()
    {

        // A value of -1 shows the error, and only the placeholder dropdown is checked; indexes 2
        // and 0 give "Selected values:\n2 - 0".
        text.text = dropdownWithPlaceholder.value > -1
            ? "Selected values:\n" + dropdownWithoutPlaceholder.value + " - " + dropdownWithPlaceholder.value
            : "Error: Please make a selection";
    }
}
