/*
 * Drives a gun selection screen with six guns, named vehicle1 to vehicle6. Start scales each
 * GUITexture widget to the screen width and shows the first gun. OnGUI draws the price, the stored
 * balance and prev/next arrows that slide the GUNS object 12 units per step. Update forwards each
 * left click to clickcontrol. The shared step counter clickcount picks the gun on show, and
 * checknext and checkgunsitem set selectedgun, the name and detail textures, and whether equip
 * reads EQUIP or BUY from the unlock flags in PlayerPrefs. Buying deducts the price and sets the
 * flag matching that price, and equipping loads the next scene after 1.1 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class gunselection : MonoBehaviour {
	
	private GUITexture gunname;
	private GUITexture gundetails;
	private GUITexture gun1;
	private GUITexture gun2;
	private GUITexture gun3;
	
	private GUITexture home;
	private GUITexture rotate;
	private GUITexture equip;

	private GameObject gunobj1;//storing gun obj
	private GameObject gunobj2;//storing gun obj
	private GameObject gunobj3;//storing gun obj
	private GameObject gunobj4;//storing gun obj
	private GameObject gunobj5;//storing gun obj
	private GameObject gunobj6;//storing gun obj
	/// <summary>
	/// Static, so the choice outlives this screen; Start clears it and the selection methods set it
	/// to vehicle1 through vehicle6.
	/// </summary>
	public static string selectedgun;//gun selected to which count game plays
	/// <summary>
	/// When true, equipping loads the level named by Levelcomplete.nextlevel instead of the loading
	/// scene; goToOtherLevel resets it after use.
	/// </summary>
	public static bool cameFromLevelCompeter;
	private GameObject hide;
	private GameObject Guns;
	private GameObject backbutton;
	private GUITexture money;
	private GUITexture cost;
	private GUITexture returnbutton;
	private Texture2D costtex;
	private Texture2D moneytex;
	private GUIText moneytext;
	private GUIStyle textStyle = new GUIStyle ();
	
	/// <summary>
	/// True hides both the prev and next buttons in OnGUI; hideall sets it and showall clears it.
	/// </summary>
	public static bool isclicked=false;
	private int i;
	private int j;
	/// <summary>
	/// Copy of the stored balance, refreshed from PlayerPrefs every frame in Update, so any local
	/// change lasts only until the next frame.
	/// </summary>
	private int currentamount;
	/// <summary>
	/// Price of the gun on show. OnGUI overwrites it from selectedgun on every call, and the
	/// purchase branch of clickcontrol uses the value alone to pick which unlock flag to set, so
	/// each price must stay unique to one gun.
	/// </summary>
	private static int costamount =0;
	public GUIStyle prev;
	public GUIStyle next;
	/// <summary>
	/// Step index from 0 to 5, with gun k+1 on show at step k. Next is offered only up to 4 and
	/// prev only from 1, which keeps the index in that range.
	/// </summary>
	private int clickcount;
	public Font scoreFont;
	/// <summary>
	/// Marks a backward move; checkgunsitem acts only when it is true and checknext only when it is
	/// false, and each branch that acts resets it.
	/// </summary>
	private bool prevbtn = false;
	
	/// <summary>
	/// Scratch results of buttoncalculations; Start reads ydashval and zval straight after each
	/// call, so each call must come before the inset that uses it.
	/// </summary>
	private float xval;
	private float xdashval;
	private float ydashval;
	private float zval;
	
	// Use this for initialization
	void Start () 
	{
		selectedgun=string.Empty;
		clickcount=0;
		costamount=0;
		
		gunname=GameObject.Find("gunname").guiTexture;
		// Example on a 1920 px wide screen with a 200 by 100 inset: ydashval becomes 6.4 and zval
		// 12.8, so the new inset is 300 by 150, which is the 1280 wide layout scaled by
		// Screen.width/1280.
		buttoncalculations(gunname.pixelInset.width,gunname.pixelInset.height, 1280, 720);
		gunname.pixelInset = new Rect ( 0,  0,  Screen.width / ydashval, Screen.width / zval);

		gundetails=GameObject.Find("gundetails").guiTexture;
		buttoncalculations(gundetails.pixelInset.width,gundetails.pixelInset.height, 1280, 720);
		gundetails.pixelInset = new Rect ( 0,  0,  Screen.width / ydashval, Screen.width / zval);
		
		gun1=GameObject.Find("gun1").guiTexture;
		buttoncalculations(gun1.pixelInset.width,gun1.pixelInset.height, 1280, 720);
		gun1.pixelInset = new Rect ( 0,  0,  Screen.width / ydashval, Screen.width / zval);
		
		gun2=GameObject.Find("gun2").guiTexture;
		buttoncalculations(gun2.pixelInset.width,gun2.pixelInset.height, 1280, 720);
		gun2.pixelInset = new Rect ( 0,  0,  Screen.width / ydashval, Screen.width / zval);

		gun3=GameObject.Find("gun3").guiTexture;
		buttoncalculations(gun3.pixelInset.width,gun3.pixelInset.height, 1280, 720);
		gun3.pixelInset = new Rect ( 0,  0,  Screen.width / ydashval, Screen.width / zval);
		
		home=GameObject.Find("home").guiTexture;
		buttoncalculations(home.pixelInset.width,home.pixelInset.height, 1280, 720);
		home.pixelInset = new Rect ( 0,  0,  Screen.width / ydashval, Screen.width / zval);
		
		equip=GameObject.Find("equip").guiTexture;
		buttoncalculations(equip.pixelInset.width,equip.pixelInset.height, 1280, 720);
		equip.pixelInset = new Rect ( 0,  0,  Screen.width / ydashval, Screen.width / zval);
		equip.gameObject.SetActive(true);
		
		rotate =GameObject.Find("rotate").guiTexture;
		// Sized by fixed fractions of the width instead of buttoncalculations, so its original
		// inset size plays no part.
		rotate.pixelInset = new Rect ( 0,  0,  Screen.width / 3, Screen.width / 4);
		rotate.gameObject.SetActive(false);
		
		money=GameObject.Find("money").guiTexture;
		buttoncalculations(money.pixelInset.width,money.pixelInset.height, 1280, 720);
		money.pixelInset = new Rect ( 0,  0,  Screen.width / ydashval, Screen.width / zval);
		money.gameObject.SetActive(false);
		
		cost=GameObject.Find("cost").guiTexture;
		buttoncalculations(cost.pixelInset.width,cost.pixelInset.height, 1280, 720);
		cost.pixelInset = new Rect ( 0,  0,  Screen.width / ydashval, Screen.width / zval);
		cost.gameObject.SetActive(true);
		
		
		returnbutton=GameObject.Find("back").guiTexture;
		buttoncalculations(returnbutton.pixelInset.width,returnbutton.pixelInset.height, 1280, 720);
		returnbutton.pixelInset = new Rect ( 0,  0,  Screen.width / ydashval, Screen.width / zval);
		returnbutton.gameObject.SetActive(false);
		
		hide = GameObject.Find("Hideall");
		Guns=GameObject.Find("GUNS");
		
		gunobj1 = GameObject.Find("gunobj1") ;
		gunobj2 = GameObject.Find("gunobj2") ;
		gunobj3 = GameObject.Find("gunobj3") ;
		gunobj4 = GameObject.Find("gunobj4") ;
		gunobj5 = GameObject.Find("gunobj5") ;
		gunobj6 = GameObject.Find("gunobj6") ;

		// The first tween makes the first gun fully transparent at once; the second fades it back
		// to opaque over half a second after half a second's wait.
		iTween.FadeTo(gunobj1, iTween.Hash("alpha", 0,"time", 0,"delay",0,"easetype", "easeincubic"));
		iTween.FadeTo(gunobj1, iTween.Hash("alpha", 1,"time", .5 ,"delay", .5,"easetype", "easeincubic"));

		gunname.texture=Resources.Load("gun11") as Texture2D;
		gundetails.texture=Resources.Load("gun11details") as Texture2D;
		gun1.texture=Resources.Load("Guns/gun1") as Texture2D;
		gun2.texture=Resources.Load("Guns/gun2") as Texture2D;
		gun3.texture=Resources.Load("Guns/gun3") as Texture2D;
		clickcount=0;
		
		moneytex=Resources.Load("MONEY") as Texture2D;
		moneytext=GameObject.Find("Moneytext").guiText;
		moneytext.gameObject.SetActive(false);
		// Ends with the first gun chosen and equip showing EQUIP, since that gun has no price.
		defaultgun();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Polled every frame so the balance label in OnGUI and the purchase check both use the
		// stored amount.
		currentamount=PlayerPrefs.GetInt(gameEnum.Amount);

		if (Input.GetMouseButtonDown(0)) 
		{
			// GetMouseButtonDown is true only on the frame of the press, so holding the button
			// counts as one click.
			clickcontrol(Input.mousePosition);
		}
	}	
	private void buttonclick(int xvalue,int yvalue)
	{
	}
	
	private void playcall()
	{
		goToOtherLevel();
	}
	
	private void clickcontrol(Vector2 pos)
	{
		print(" hi");
		// Each widget test below is a separate check of its screen rectangle, so one click can
		// match the back, equip and home widgets if they overlap.
		if(returnbutton.GetScreenRect().Contains(pos))
		{
			moneytext.gameObject.SetActive(false);
		}
		// Equip's role is read from its texture name, which is the name of the resource loaded for
		// it, EQUIP or BUY; the scene change waits 1.1 seconds through Invoke.
		if(equip.GetScreenRect().Contains(pos) && equip.gameObject.activeInHierarchy && equip.texture.name=="EQUIP" )
		{
			Invoke("playcall",1.1f);
		}
		else if(equip.GetScreenRect().Contains(pos) && equip.gameObject.activeInHierarchy && equip.texture.name=="BUY" )
		{
			// Example: with 4000 stored and the second gun priced 3000, the stored amount drops to
			// 1000 and Gun2unlocked is set; with 2000 stored the shortfall text is shown instead.
			if(currentamount>=costamount)
			{
				print("purchased successfully");
				moneytext.gameObject.SetActive(false);
				currentamount=currentamount-costamount;
				// Deducts from the stored value rather than the local copy, which Update replaces
				// next frame anyway.
				PlayerPrefs.SetInt(gameEnum.Amount,PlayerPrefs.GetInt(gameEnum.Amount)-costamount);
				// The switch to EQUIP lands a second later, while the unlock flag below is written
				// at once, so a later selection of this gun shows EQUIP.
				StartCoroutine(waitforpurchase());
				// The price alone identifies the gun: 3000 to 11000 in steps of 2000 map to guns 2
				// to 6.
				if(costamount==3000)
				{
					PlayerPrefs.SetString(gameEnum.Gun2unlocked,"true");
				}
				else if(costamount==5000)
				{
					PlayerPrefs.SetString(gameEnum.Gun3unlocked,"true");
				}
				else if(costamount==7000)
				{
					PlayerPrefs.SetString(gameEnum.Gun4unlocked,"true");
				}
				else if(costamount==9000)
				{
					PlayerPrefs.SetString(gameEnum.Gun5unlocked,"true");
				}
				else if(costamount==11000)
				{
					PlayerPrefs.SetString(gameEnum.Gun6unlocked,"true");
				}
				moneytext.gameObject.SetActive(false);
			}
			else
			{
				moneytext.gameObject.SetActive(true);
				print("not enough money");
			}
			print("Currentamount"+currentamount);
			print("cost amount"+costamount);
		}
		if(home.GetScreenRect().Contains(pos) )
		{
			 // Loads the menu 1.1 seconds later through homecall, the same delay as equip.
			 Invoke("homecall",1.1f);
		}
	}
	private void homecall()
	{
		Application.LoadLevel("Menu");
	}

	/// <summary>
	/// Started by a purchase; after one second it swaps the equip texture so that the next click on
	/// it equips instead of buying.
	/// </summary>
	IEnumerator waitforpurchase()
	{
		yield return new WaitForSeconds(1f);
		equip.texture=Resources.Load("EQUIP") as Texture2D;
	}
	
	/// <summary>
	/// Switches the screen to a single gun view. It sets isclicked so OnGUI hides the arrows, shows
	/// the equip, cost and money widgets and zeroes each gun's local rotation. It then picks EQUIP
	/// or BUY from the unlock flag of selectedgun; any other selection, vehicle1 included, gets
	/// EQUIP.
	/// </summary>
	private void hideall()
	{
		isclicked=true;
		
		equip.gameObject.SetActive(true);
		cost.gameObject.SetActive(true);
		money.gameObject.SetActive(true);
		
		foreach (Transform t in Guns.transform) 
		{
			t.localEulerAngles = new Vector3 (0, 0, 0);
		}		
		
		if(selectedgun=="vehicle2")
		{
			if(PlayerPrefs.GetString(gameEnum.Gun2unlocked)=="true")
			{
				equip.texture=Resources.Load("EQUIP") as Texture2D;
			}
			else
			{
				costamount=3000;
				equip.texture=Resources.Load("BUY") as Texture2D;
			}
		}
		else if(selectedgun=="vehicle3")
		{
			if(PlayerPrefs.GetString(gameEnum.Gun3unlocked)=="true")
			{
				equip.texture=Resources.Load("EQUIP") as Texture2D;
			}
			else
			{
				costamount=5000;
				equip.texture=Resources.Load("BUY") as Texture2D;
			}
		}
		else if(selectedgun=="vehicle4")
		{
			if(PlayerPrefs.GetString(gameEnum.Gun4unlocked)=="true")
			{
				equip.texture=Resources.Load("EQUIP") as Texture2D;
			}
			else
			{
				costamount=7000;
				equip.texture=Resources.Load("BUY") as Texture2D;
			}
		}
		else if(selectedgun=="vehicle5")
		{
			if(PlayerPrefs.GetString(gameEnum.Gun5unlocked)=="true")
			{
				equip.texture=Resources.Load("EQUIP") as Texture2D;
			}
			else
			{
				costamount=9000;
				equip.texture=Resources.Load("BUY") as Texture2D;
			}
		}
		else if(selectedgun=="vehicle6")
		{
			if(PlayerPrefs.GetString(gameEnum.Gun6unlocked)=="true")
			{
				equip.texture=Resources.Load("EQUIP") as Texture2D;
			}
			else
			{
				costamount=11000;
				equip.texture=Resources.Load("BUY") as Texture2D;
			}
		}
		else
		{
			equip.texture=Resources.Load("EQUIP") as Texture2D;
		}
	}
	
	/// <summary>
	/// Reverses hideall: it clears the selection and isclicked so the arrows return and hides the
	/// per-gun widgets. It tweens Hideall to y 0.7 and GUNS to z 1 over half a second and resets
	/// each gun's rotation at once.
	/// </summary>
	private void showall()
	{
		selectedgun = string.Empty;
		isclicked=false;
		rotate.gameObject.SetActive(false);
		returnbutton.gameObject.SetActive(false);
		equip.gameObject.SetActive(false);
		cost.gameObject.SetActive(false);
		money.gameObject.SetActive(false);
		
		
		iTween.MoveTo(hide, iTween.Hash("y", 0.7,"time", 0.5,"delay",0,"easetype", "easeOutQuint"));
		iTween.MoveTo(Guns, iTween.Hash("z", 1,"time", 0.5,"delay",0,"easetype", "easeOutQuint"));
		
		foreach (Transform t in Guns.transform) 
		{
			t.localEulerAngles = new Vector3 (0, 0, 0);
			
			
		}
		
	}
	
	/// <summary>
	/// Reached only through playcall after an EQUIP click. The flag is cleared after the load call,
	/// so later visits take the Loading path unless it is set again.
	/// </summary>
	private void goToOtherLevel()
	{
		if(cameFromLevelCompeter)
		{
			Application.LoadLevel("LEVEL"+Levelcomplete.nextlevel);
			cameFromLevelCompeter = false;
		}
		else
		{
			// Hands the chosen level name to Loading through its static field before switching to
			// that scene.
			Loading.levelName = levelselection.selectedlevel;
			Application.LoadLevel("Loading");
		}
	}
	
	private void OnGUI()
	{
		textStyle.padding = new RectOffset(0, 0, 0, 0);
		// At 1280 px wide the font is 36.
		textStyle.fontSize=Screen.width/35;
		textStyle.normal.textColor=Color.white;
		
		textStyle.font=scoreFont;
		

		// The price follows the selection on every GUI pass, whether or not the gun is unlocked;
		// an empty selection leaves the previous value in place.
		if(selectedgun=="vehicle2")
		{
			costamount=3000;
		}
		else if(selectedgun=="vehicle3")
		{
			costamount=5000;
		}
		else if(selectedgun=="vehicle4")
		{
			costamount=7000;
		}
		else if(selectedgun=="vehicle5")
		{
			costamount=9000;
		}
		else if(selectedgun=="vehicle6")
		{
			costamount=11000;
		}
		else if(selectedgun=="vehicle1")
		{
			costamount = 0;
		}
		
		// Positions and sizes are fractions of Screen.width, so the layout scales with width
		// alone.
		GUI.Label(new Rect(Screen.width/4.1f,Screen.width/5,Screen.width/10,Screen.width/10 ),"$"+ costamount.ToString() ,textStyle) ;
		GUI.Label (new Rect (Screen.width/1.225f,Screen.width / 14, Screen.width / 10, Screen.width/10), currentamount.ToString(), textStyle);
		
		GUI.Box(new Rect(Screen.width/15,Screen.width/7,Screen.width/10,Screen.width/10 ),costtex ,textStyle) ; 
		GUI.Box(new Rect(Screen.width/1.35f,Screen.width/26,Screen.width/4.5f,Screen.width/10 ),moneytex ,textStyle) ; 
		
		
		
		// Offered while at most 4 steps forward, that is, until the sixth gun is on show.
		if(clickcount<=4 && !isclicked)
		{
			if (GUI.Button(new Rect(Screen.width/1.16f,(Screen.height/2.2f),Screen.width/20,Screen.width/20),string.Empty,next))
			{
				moneytext.gameObject.SetActive(false);
				// checknext runs before the increment and so reads the old step: at step 0 it
				// shows gun 2, then the step becomes 1.
				checknext();
				if(clickcount==5)
				{
					prevbtn=true;
				}
				
				
				clickcount++;
				prevbtn=false;
				print("............next...... " + clickcount);
				// Each forward step slides the gun row 12 units left and each backward step 12
				// right, measured from where the row stands at the moment of the click.
				iTween.MoveTo(Guns,iTween.Hash("x",Guns.transform.position.x-12,"time",.9,"easetype","easeOutElastic"));
				
			}
		}
		if(clickcount>=1  && !isclicked)
		{
			if (GUI.Button(new Rect(Screen.width/14,(Screen.height/2.2f),Screen.width/20,Screen.width/20),"	",prev))
			{
				moneytext.gameObject.SetActive(false);
				prevbtn=true;
				// Decrements first, so checkgunsitem sees the new step: going from step 2 to step
				// 1 shows gun 2.
				clickcount--;
				print("njkdfhjhhdf" + clickcount);
				checkgunsitem();
				iTween.MoveTo(Guns,iTween.Hash("x",Guns.transform.position.x+12,"time",.9,"easetype","easeOutElastic"));
				
			}
		}
	}
	
	/// <summary>
	/// Handles a backward step: steps 4 to 1 map to guns 5 to 2, and step 0 returns to the first
	/// gun. Each branch sets the textures, selectedgun and EQUIP or BUY. When prevbtn is false,
	/// only the rotate widget changes.
	/// </summary>
	private void checkgunsitem()
	{
		rotate.gameObject.SetActive(true);
		if(clickcount==4 && prevbtn)
		{
			prevbtn=false;
			print("prev4");
			gunname.texture=Resources.Load("gun55") as Texture2D;
			gundetails.texture=Resources.Load("gun55details") as Texture2D;
			selectedgun = "vehicle5";
			if(PlayerPrefs.GetString(gameEnum.Gun5unlocked)=="true")
			{
				equip.texture=Resources.Load("EQUIP") as Texture2D;
			}
			else
			{
				costamount=9000;
				equip.texture=Resources.Load("BUY") as Texture2D;
			}
		}
		if(clickcount==3 && prevbtn)
		{
			prevbtn=false;
			print("prev3");
			gunname.texture=Resources.Load("gun44") as Texture2D;
			gundetails.texture=Resources.Load("gun44details") as Texture2D;
			selectedgun = "vehicle4";
			if(PlayerPrefs.GetString(gameEnum.Gun4unlocked)=="true")
			{
				equip.texture=Resources.Load("EQUIP") as Texture2D;
			}
			else
			{
				costamount=7000;
				equip.texture=Resources.Load("BUY") as Texture2D;
			}
		}
		if(clickcount==2 && prevbtn)
		{
			prevbtn=false;
			print("prev2");
			gunname.texture=Resources.Load("gun33") as Texture2D;
			gundetails.texture=Resources.Load("gun33details") as Texture2D;
			selectedgun = "vehicle3";
			if(PlayerPrefs.GetString(gameEnum.Gun3unlocked)=="true")
			{
				equip.texture=Resources.Load("EQUIP") as Texture2D;
			}
			else
			{
				costamount=5000;
				equip.texture=Resources.Load("BUY") as Texture2D;
			}
		}
		if(clickcount==1 && prevbtn)
		{
			prevbtn=false;
			print("prev1");
			gunname.texture=Resources.Load("gun22") as Texture2D;
			gundetails.texture=Resources.Load("gun22details") as Texture2D;
			selectedgun = "vehicle2";
			if(PlayerPrefs.GetString(gameEnum.Gun2unlocked)=="true")
			{
				equip.texture=Resources.Load("EQUIP") as Texture2D;
			}
			else
			{
				costamount=3000;
				equip.texture=Resources.Load("BUY") as Texture2D;
			}
		}
		// Step 0 returns to the first gun through defaultgun, which always shows EQUIP.
		if(clickcount==0 && prevbtn)
		{
			prevbtn=false;
			print("prev0");
			gunname.texture=Resources.Load("gun11") as Texture2D;
			gundetails.texture=Resources.Load("gun11details") as Texture2D;
			defaultgun();
		}
	}
	
	/// <summary>
	/// Handles a forward step with the step read before the increment, so steps 0 to 4 map to guns
	/// 2 to 6. Unlocked guns get EQUIP, and the others get BUY and their price.
	/// </summary>
	private void checknext()
	{
		rotate.gameObject.SetActive(true);
		if(clickcount==0 && !prevbtn)
		{
		print("....1.....");
			gunname.texture=Resources.Load("gun22") as Texture2D;
			gundetails.texture=Resources.Load("gun22details") as Texture2D;
			selectedgun = "vehicle2";
			if(PlayerPrefs.GetString(gameEnum.Gun2unlocked)=="true")
			{
				equip.texture=Resources.Load("EQUIP") as Texture2D;
			}
			else
			{
				costamount=3000;
				equip.texture=Resources.Load("BUY") as Texture2D;
			}
		}
		if(clickcount==1 && !prevbtn)
		{
		print("....2.....");
			gunname.texture=Resources.Load("gun33") as Texture2D;
			gundetails.texture=Resources.Load("gun33details") as Texture2D;
			selectedgun = "vehicle3";
			if(PlayerPrefs.GetString(gameEnum.Gun3unlocked)=="true")
			{
				equip.texture=Resources.Load("EQUIP") as Texture2D;
			}
			else
			{
				costamount=5000;
				equip.texture=Resources.Load("BUY") as Texture2D;
			}
		}
		if(clickcount==2 && !prevbtn)
		{
		print("....3.....");
			gunname.texture=Resources.Load("gun44") as Texture2D;
			gundetails.texture=Resources.Load("gun44details") as Texture2D;
			selectedgun = "vehicle4";
			if(PlayerPrefs.GetString(gameEnum.Gun4unlocked)=="true")
			{
				equip.texture=Resources.Load("EQUIP") as Texture2D;
			}
			else
			{
				costamount=7000;
				equip.texture=Resources.Load("BUY") as Texture2D;
			}
		}
		if(clickcount==3 && !prevbtn)
		{
			gunname.texture=Resources.Load("gun55") as Texture2D;
			gundetails.texture=Resources.Load("gun55details") as Texture2D;
			selectedgun = "vehicle5";
			if(PlayerPrefs.GetString(gameEnum.Gun5unlocked)=="true")
			{
				equip.texture=Resources.Load("EQUIP") as Texture2D;
			}
			else
			{
				costamount=9000;
				equip.texture=Resources.Load("BUY") as Texture2D;
			}
		}
		if(clickcount==4 && !prevbtn)
		{
			gunname.texture=Resources.Load("gun66") as Texture2D;
			gundetails.texture=Resources.Load("gun66details") as Texture2D;
			selectedgun = "vehicle6";
			if(PlayerPrefs.GetString(gameEnum.Gun6unlocked)=="true")
			{
				equip.texture=Resources.Load("EQUIP") as Texture2D;
			}
			else
			{
				costamount=11000;
				equip.texture=Resources.Load("BUY") as Texture2D;
			}
		}
	}

	/// <summary>
	/// Also called from Start; shows the widgets for the first gun and marks it equippable without
	/// any price check.
	/// </summary>
	private void defaultgun()
	{
		cost.gameObject.SetActive(true);
		money.gameObject.SetActive(true);
		rotate.gameObject.SetActive(true);
		selectedgun="vehicle1";
		equip.texture=Resources.Load("EQUIP") as Texture2D;
	}
	#region buttonrelateddata
	/// <summary>
	/// Width over height, for example 2 for a 200 by 100 inset.
	/// </summary>
	private void xfun(float buttonwidth,float buttonheight)
	{
		xval= buttonwidth / buttonheight;
	}
	/// <summary>
	/// Scales the width from the 1280 reference to 720: 200 becomes 112.5.
	/// </summary>
	private void xdashfun(float buttonwidth, float pageres, float minscreen)
	{
		xdashval= ((buttonwidth * minscreen )/ pageres);
	}
	/// <summary>
	/// 720 / 112.5 = 6.4; the 720 cancels, so this always equals 1280 divided by the original
	/// width.
	/// </summary>
	private void ydashfun(float minscreen, float xdashval)
	{
		ydashval =  minscreen / xdashval;
	}
	/// <summary>
	/// 2 × 6.4 = 12.8, which equals 1280 divided by the original height.
	/// </summary>
	private void zfun()
	{
		
		zval = xval * ydashval;
	}
	/// <summary>
	/// Order matters, because each step reads the field the previous one wrote. Width and height
	/// come from the widget's current pixelInset, so calling it again on a widget that is already
	/// resized scales from the new size.
	/// </summary>
	private void buttoncalculations(float buttonwidth,float buttonheight,float pageres,float minscreen)
	{
		xfun( buttonwidth, buttonheight);
		xdashfun( buttonwidth,  pageres,  minscreen);
		ydashfun( minscreen,  xdashval);
		zfun();
	}
	#endregion
}
