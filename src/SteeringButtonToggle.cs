/*
 * A toggle, switched by pointer down, that colors either its child Text or a given Image with the
 * pressed or released color. Turning it on turns off each toggle in untoggle, which gives
 * radio-like groups; turning it off only recolors itself. Set forces a state from code and reruns
 * Start to repaint.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SteeringButtonToggle : MonoBehaviour, IPointerDownHandler {

    public bool is_pressed = false;
    public SteeringButtonToggle[] untoggle;
    public Color color_pressed;
	public Color color_released;

	public bool images = false;
	public Image img;

	private Image image;

	// Use this for initialization
	void Start () {

		if(is_pressed) {
			if(!images) {
                GetComponentInChildren<Text>().color = color_pressed;
			} else {
				img.color = color_pressed;
			}
		} else {
			if(!images) {
				GetComponentInChildren<Text>().color=color_released;
			} else {
				img.color = color_released;
			}
		}
    }
    public void Set(bool ison)
    {
        is_pressed = ison;
        // Start serves as the repaint routine, and it is also called on the toggles in untoggle.
        Start();
    }
    public void OnPointerDown(PointerEventData e)
    {
        // Pressing a toggle that is already on turns it off, so a group can end up with none
        // pressed.
        is_pressed = !is_pressed;
		if(is_pressed) {
			if(!images) {
				GetComponentInChildren<Text>().color = color_pressed;
			} else {
				img.color = color_pressed;
			}

            foreach (SteeringButtonToggle stb in untoggle)
            {
                stb.is_pressed = false;
                stb.Start();
            }

        } else {
			if(!images) {
				GetComponentInChildren<Text>().color=color_released;
			} else {
				img.color = color_released;
			}
		}
    }
}
