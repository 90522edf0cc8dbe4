using UnityEngine;
using static Build;

public static partial class Scenes
{
	// Registration: register's serial form, two GUIText text boxes that take the typing focus, a blinking
	// caret that watches the name box, and a quit button that lights up under the mouse.
	static void Register()
	{
		Add<register>(Make("register")).mySkin = Skin("StuntManiaSkin");
		GameObject name = TextBox("textbox_name", "Click here to enter your name");
		GameObject serial = TextBox("textbox_serial", "Click here to enter your serial number");
		SetFocusAndType typing = Add<SetFocusAndType>(name);
		typing.who = "name"; typing.textbox_mine = name.transform; typing.textbox_other = serial.transform;
		typing.text_box_on = Tex("text_box_on"); typing.text_box_off = Tex("text_box_off");
		SetFocus focus = Add<SetFocus>(serial);
		focus.who = "serial"; focus.textbox = focus.textbox_mine = serial.transform; focus.textbox_other = name.transform;
		focus.text_box_on = typing.text_box_on; focus.text_box_off = typing.text_box_off;
		GameObject caret = Make("caret");
		Add<GUIText>(caret).material = new Material("caret_font");
		Blink blink = Add<Blink>(caret);
		blink.textToWatch = name.guiText; blink.color1 = Color.white; blink.color2 = new Color(1, 1, 1, 0); blink.speed = 2f;
		GameObject quit = Button("button_quit");
		ButtonStates states = Add<ButtonStates>(quit);
		states.normal = quit.guiTexture.texture; states.over = Tex("button_quit_over");
		Add<QuitButtonTwo>(quit);
	}

	static GameObject TextBox(string name, string hint)
	{
		GameObject box = Make(name);
		Add<GUITexture>(box).texture = Tex("text_box_off");
		Add<GUIText>(box).text = hint;
		return box;
	}
}
