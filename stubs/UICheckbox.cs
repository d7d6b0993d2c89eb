// Stand-in for the UI kit's checkbox: it only holds its state.
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
	public bool isChecked;
}
