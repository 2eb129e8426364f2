/*
 * Drives a clock face and a countdown screen from the local system time. Start fills a per-day
 * table of day numbers and meal times. On dates from June 28 to July 27, OnGUI reads that table,
 * works out the hours, minutes and seconds left until the meal, and draws the labels. Once the
 * countdown passes zero, four objects get gravity and are sent back to the top when they drop low
 * enough; otherwise they are pinned at the top with no motion. Update turns the clock hands,
 * smoothly or in whole steps depending on analog, and sets two hands to fixed angles.
 */
using UnityEngine;
using System;
public class ClockAnimator : MonoBehaviour {

	public Transform hours, minutes, seconds,iftarHours,iftarMinutes;
	public Transform yemek1, yemek2, yemek3,yemek4;
	string msg = string.Empty;
	public bool analog;
	public GUIText rText1;
	private int iHours = 0;
	private int iMinutes = 0;
	private int iSeconds = 0;
	private int iDay = 0;
	private int iMonth = 0;
	/// <summary>
	/// Indexed by day of month, each row holds the day count shown on screen, the meal hour and the
	/// meal minute. The rows are only created in Start, so OnGUI relies on Start having run first.
	/// </summary>
	private int[][] iRamazanGunu = new int[31][];

	/// <summary>
	/// Degrees per unit on a twelve-hour dial: 360/12 per hour and 360/60 per minute or second.
	/// </summary>
	const float hoursToDegrees = 30f, minutesToDegrees = 6f, secondsToDegrees = 6f;
	void Start () {
		// Every row must exist before the assignments below, which would otherwise dereference a
		// null row.
		for (int i = 0; i < iRamazanGunu.Length; i++) {
			iRamazanGunu[i] = new int[3];
		}

		// iHours and iMinutes are reassigned from the table in OnGUI before they are read.
		iHours = 1;
		iMinutes = 30;
		// The seconds part is 60 minus the current second, carried into the minutes on the minute.
		// At 18:30:15 with the meal at 20:49 the label shows "2:18:45", at 18:30:00 "2:19:0".
		iSeconds = 60;

		// Days 28 to 30 are filled first as the June days, and 1 to 27 continue the count into
		// July, so the row for the 1st holds day 4. Row 0 is never filled, since day of month
		// starts at 1.
		iRamazanGunu[28][0] = 1; iRamazanGunu[28][1] =20; iRamazanGunu[28][2] =49;
		iRamazanGunu[29][0] =2; iRamazanGunu[29][1] =20; iRamazanGunu[29][2] =49;
		iRamazanGunu[30][0] =3; iRamazanGunu[30][1] =20; iRamazanGunu[30][2] =49;
		iRamazanGunu[1][0] = 4; iRamazanGunu[1][1] = 20; iRamazanGunu[1][2] = 49;
		iRamazanGunu[2][0] = 5; iRamazanGunu[2][1] = 20; iRamazanGunu[2][2] = 49;
		iRamazanGunu[3][0] = 6; iRamazanGunu[3][1] = 20; iRamazanGunu[3][2] = 49;
		iRamazanGunu[4][0] = 7; iRamazanGunu[4][1] = 20; iRamazanGunu[4][2] = 49;
		iRamazanGunu[5][0] = 8; iRamazanGunu[5][1] = 20; iRamazanGunu[5][2] = 48;
		iRamazanGunu[6][0] = 9; iRamazanGunu[6][1] = 20; iRamazanGunu[6][2] = 48;
		iRamazanGunu[7][0] = 10; iRamazanGunu[7][1] = 20; iRamazanGunu[7][2] = 48;
		iRamazanGunu[8][0] = 11; iRamazanGunu[8][1] = 20; iRamazanGunu[8][2] = 48;
		iRamazanGunu[9][0] = 12; iRamazanGunu[9][1] = 20; iRamazanGunu[9][2] = 47;
		iRamazanGunu[10][0] = 13; iRamazanGunu[10][1] = 20; iRamazanGunu[10][2] = 47;
		iRamazanGunu[11][0] = 14; iRamazanGunu[11][1] = 20; iRamazanGunu[11][2] = 46;
		iRamazanGunu[12][0] = 15; iRamazanGunu[12][1] = 20; iRamazanGunu[12][2] = 46;
		iRamazanGunu[13][0] = 16; iRamazanGunu[13][1] = 20; iRamazanGunu[13][2] = 45;
		iRamazanGunu[14][0] = 17; iRamazanGunu[14][1] = 20; iRamazanGunu[14][2] = 45;
		iRamazanGunu[15][0] = 18; iRamazanGunu[15][1] = 20; iRamazanGunu[15][2] = 44;
		iRamazanGunu[16][0] = 19; iRamazanGunu[16][1] = 20; iRamazanGunu[16][2] = 44;
		iRamazanGunu[17][0] = 20; iRamazanGunu[17][1] = 20; iRamazanGunu[17][2] = 43;
		iRamazanGunu[18][0] = 21; iRamazanGunu[18][1] = 20; iRamazanGunu[18][2] = 42;
		iRamazanGunu[19][0] = 22; iRamazanGunu[19][1] = 20; iRamazanGunu[19][2] = 42;
		iRamazanGunu[20][0] = 23; iRamazanGunu[20][1] = 20; iRamazanGunu[20][2] = 41;
		iRamazanGunu[21][0] = 24; iRamazanGunu[21][1] = 20; iRamazanGunu[21][2] = 40;
		iRamazanGunu[22][0] = 25; iRamazanGunu[22][1] = 20; iRamazanGunu[22][2] = 40;
		iRamazanGunu[23][0] = 26; iRamazanGunu[23][1] = 20; iRamazanGunu[23][2] = 39;
		iRamazanGunu[24][0] = 27; iRamazanGunu[24][1] = 20; iRamazanGunu[24][2] = 38;
		iRamazanGunu[25][0] = 28; iRamazanGunu[25][1] = 20; iRamazanGunu[25][2] = 37;
		iRamazanGunu[26][0] = 29; iRamazanGunu[26][1] = 20; iRamazanGunu[26][2] = 36;
		iRamazanGunu[27][0] = 30; iRamazanGunu[27][1] = 20; iRamazanGunu[27][2] = 35;
	}


	/// <summary>
	/// Runs on every GUI event, possibly more than once per frame, so the style changes and object
	/// resets below repeat each time.
	/// </summary>
	void OnGUI(){
		int iPadding = 4;
		// GetStyle returns the skin's own Label style, so the size and alignment set here also
		// affect other labels drawn with that skin.
		GUIStyle style = GUI.skin.GetStyle ("Label");
		style.fontSize = 40;
		style.alignment = TextAnchor.UpperCenter;
		
		GUI.Label (new Rect (
			Screen.width / 2 - 100,
			Screen.height / 2 - 135*iPadding,
			200, 100),
		           "İSTANBUL",
		           style);
		
		GUI.Label (new Rect (
			Screen.width / 2 - 100,
			Screen.height / 2 - 115*iPadding,
			200, 100),
		           "İFTAR VAKTi",
		           style);


		iMonth = System.DateTime.Now.Month;
		if (iMonth == 6 && (System.DateTime.Now.Day == 28 || System.DateTime.Now.Day == 29 || System.DateTime.Now.Day == 30)
		    || iMonth == 7 && System.DateTime.Now.Day < 28) {
			// Within the date window tested above, the day of month always indexes a filled row,
			// from 1 to 30.
			iDay = iRamazanGunu [System.DateTime.Now.Day] [0];

			iHours = iRamazanGunu[System.DateTime.Now.Day][1];
			iMinutes = iRamazanGunu[System.DateTime.Now.Day][2] - 1;

			// The countdown runs from now to the meal time, borrowing an hour when the meal minute
			// is below the current minute. The meal minute is taken one less, as the seconds stand
			// for that minute. Meal at 20:49, now 18:55: hours 20-1-18 = 1, minutes 60-(55-48) = 53.
			TimeSpan timeSpan = System.DateTime.Now.TimeOfDay;
			if (iMinutes - timeSpan.Minutes<0) {
					iHours --;
					iHours -= timeSpan.Hours;
					iMinutes = 60 - (timeSpan.Minutes - iMinutes);
			} else {
					// When no borrow is needed, each part is a plain difference: with the meal at
					// 20:49 and the time 18:30, hours are 20 - 18 = 2 and minutes 48 - 30 = 18.
					iHours -= timeSpan.Hours;
					iMinutes -= timeSpan.Minutes;
			}
				// The custom format prints each part without zero padding, and the backslashes
				// escape the colons as custom TimeSpan formats require.
				string countdown = new TimeSpan (iHours, iMinutes, iSeconds - timeSpan.Seconds).ToString (@"h\:m\:s");
				if(iMonth == 6 && (System.DateTime.Now.Day == 28 || System.DateTime.Now.Day == 29 || System.DateTime.Now.Day == 30)
				   || iMonth == 7 && System.DateTime.Now.Day < 28)
			{
				// After the meal time the hour difference goes negative, or the minute does while
				// hours are zero. At 21:10, hours are 20 - 21 = -1, so the text clamps to zero and
				// the objects start falling.
				if (iHours < 0 || (iHours == 0 && iMinutes < 0)) {
					countdown = "0:0:0";
					this.msg = "Yemek Zamanı :)";

					// Gravity is set on every pass. The objects fall under physics and are only
					// moved back to y 55, with velocity cleared, once below y -58, so each one
					// loops from the top.
					yemek1.rigidbody2D.gravityScale = 1.0f;
					yemek2.rigidbody2D.gravityScale = 1.0f;
					yemek3.rigidbody2D.gravityScale = 1.0f;
					yemek4.rigidbody2D.gravityScale = 1.0f;
					Vector3 position = new Vector3(0f, 55f, 0f);
					Vector2 velocity = new Vector2(0f,0f);

					if(yemek1.transform.position.y<-58){
						yemek1.transform.position = position;
						yemek1.rigidbody2D.velocity = velocity;
					}
					if(yemek2.transform.position.y<-58){
						yemek2.transform.position = position;
						yemek2.rigidbody2D.velocity = velocity;
					}				
					if(yemek3.transform.position.y<-58){
						yemek3.transform.position = position;
						yemek3.rigidbody2D.velocity = velocity;
					}
					if(yemek4.transform.position.y<-58){
						yemek4.transform.position = position;
						yemek4.rigidbody2D.velocity = velocity;
					}
				} else {
					// Before the meal time the objects are pinned at the top with no velocity and
					// no gravity on every pass, which wipes any leftover motion.
					Vector2 velocity = new Vector2(0f,0f);
					Vector3 position = new Vector3(0f, 55f, 0f);

					yemek1.transform.position = position;
					yemek1.rigidbody2D.velocity = velocity;
					yemek1.rigidbody2D.gravityScale = 0;

					yemek2.transform.position = position;
					yemek2.rigidbody2D.velocity = velocity;
					yemek2.rigidbody2D.gravityScale = 0;
	
					yemek3.transform.position = position;
					yemek3.rigidbody2D.velocity = velocity;
					yemek3.rigidbody2D.gravityScale = 0;

					yemek4.transform.position = position;
					yemek4.rigidbody2D.velocity = velocity;
					yemek4.rigidbody2D.gravityScale = 0;

					this.msg = string.Empty;
				}

				// Each label sits at an offset from the screen centre scaled by iPadding, so
				// changing iPadding spreads all labels apart or draws them together.
				GUI.Label (new Rect (
				Screen.width / 2 - 100,
				Screen.height / 2 + 90*iPadding,
				200, 80),
				           countdown,
				           style);
				GUI.Label (new Rect (
				Screen.width / 2 - 100,
				Screen.height / 2 + 105*iPadding,
				200, 100),
				           this.msg,
				           style);
				
				GUI.Label (new Rect (
				Screen.width / 2 - 100,
				Screen.height / 2 - 90*iPadding,
				200, 80),
				           "Ramazan",
				           style);
				
				GUI.Label (new Rect (
				Screen.width / 2 - 100,
				Screen.height / 2 - 75*iPadding,
				200, 80),
				           iDay.ToString(),
				           style);
			}else{
				Vector2 velocity = new Vector2(0f,0f);
				Vector3 position = new Vector3(0f, 55f, 0f);

				yemek1.transform.position = position;
				yemek1.rigidbody2D.velocity = velocity;
				yemek1.rigidbody2D.gravityScale = 0;
				
				yemek2.transform.position = position;
				yemek2.rigidbody2D.velocity = velocity;
				yemek2.rigidbody2D.gravityScale = 0;
				
				yemek3.transform.position = position;
				yemek3.rigidbody2D.velocity = velocity;
				yemek3.rigidbody2D.gravityScale = 0;
				
				yemek4.transform.position = position;
				yemek4.rigidbody2D.velocity = velocity;
				yemek4.rigidbody2D.gravityScale = 0;
				
				this.msg = string.Empty;
				this.msg = "Hayırlı Bayramlar";
				GUI.Label (new Rect (
					Screen.width / 2 - 100,
					Screen.height / 2 + 105*iPadding,
					200, 100),
					this.msg,
					style);
			}
		}else{
			// Outside the date window the objects are held at the top the same way, and only the
			// greeting is drawn; the countdown and day labels are skipped.
			Vector2 velocity = new Vector2(0f,0f);
			Vector3 position = new Vector3(0f, 55f, 0f);
			
			yemek1.transform.position = position;
			yemek1.rigidbody2D.velocity = velocity;
			yemek1.rigidbody2D.gravityScale = 0;
			
			yemek2.transform.position = position;
			yemek2.rigidbody2D.velocity = velocity;
			yemek2.rigidbody2D.gravityScale = 0;
			
			yemek3.transform.position = position;
			yemek3.rigidbody2D.velocity = velocity;
			yemek3.rigidbody2D.gravityScale = 0;
			
			yemek4.transform.position = position;
			yemek4.rigidbody2D.velocity = velocity;
			yemek4.rigidbody2D.gravityScale = 0;
			
			msg = string.Empty;
			this.msg = "Hayırlı Bayramlar";
			GUI.Label (new Rect (
				Screen.width / 2 - 100,
				Screen.height / 2 + 105*iPadding,
				200, 100),
				this.msg,
				style);
		}
	}


	/// <summary>
	/// Runs once per frame and reads the clock on its own, apart from the values OnGUI computes.
	/// </summary>
	void Update () {
		if (analog) {
			TimeSpan timeSpan = DateTime.Now.TimeOfDay;

			// TotalHours keeps the fraction, so the hour hand moves continuously. The negative
			// sign makes the hands turn clockwise, since a positive z rotation turns
			// counterclockwise. At 15:30 the hour hand gets 15.5 * -30 = -465 degrees, the same
			// pose as -105.
			hours.localRotation = Quaternion.Euler(0f, 0f, (float)timeSpan.TotalHours * -hoursToDegrees);
			minutes.localRotation = Quaternion.Euler(0f, 0f, (float)timeSpan.TotalMinutes * -minutesToDegrees);
			seconds.localRotation = Quaternion.Euler(0f, 0f, (float)timeSpan.TotalSeconds * -secondsToDegrees);

			// These two hands get the same fixed angles every frame, whatever the table or the
			// current time.
			iftarHours.localRotation = Quaternion.Euler(0f, 0f, -240);
			iftarMinutes.localRotation = Quaternion.Euler(0f, 0f, -306);

		} else {

			DateTime time = DateTime.Now;

			// Only whole units are used, so the hands jump. The hour hand stays on its mark for
			// the whole hour: at 15:59 it is at -450 degrees, the same as at 15:00.
			hours.localRotation = Quaternion.Euler(0f, 0f, time.Hour * -hoursToDegrees);
			minutes.localRotation = Quaternion.Euler(0f, 0f, time.Minute * -minutesToDegrees);
			seconds.localRotation = Quaternion.Euler(0f, 0f, time.Second * -secondsToDegrees);

			iftarHours.localRotation = Quaternion.Euler(0f, 0f, -240);
			iftarMinutes.localRotation = Quaternion.Euler(0f, 0f, -306);
		}
	}
}
