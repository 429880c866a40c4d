/*
 * Runs a numbered tutorial whose current step is the static TutorialIndex. Awake loads that step
 * from PlayerPrefs "TUTORIAL" and moves resumed steps back to the start of their group. In Classic
 * mode, Update then runs the single branch whose index and UI conditions match. That branch hides
 * Tutorials[index−1], shows Tutorials[index], raises the NGUI depth of the control being taught to
 * 51–53, drops the previous control back to 1–3, and enables or disables buttons. In this file
 * only step 4 advances TutorialIndex. The component also holds player life at 60 during the early
 * steps of level one, stores PASSFLY once the fly demo step is passed, and deactivates itself on
 * game over or when life reaches zero.
 */
using UnityEngine;

public class TutorialManager : MonoBehaviour 
{
	public GameObject[] Tutorials;
	/// <summary>
	/// Static, so every instance and any other script share one step counter. Step n reads
	/// Tutorials[n−1] and Tutorials[n], so the array needs an entry for every step in use.
	/// </summary>
	public static int TutorialIndex;
	
	public GameObject SelectMode;
	public GameObject SelectLevelBox;
	public GameObject SelectLevel;
	public GameObject GameStart;
	public GameObject GameBegin;
	
	public GameObject ChangeGun;
	public GameObject SlightBtn;
	public GameObject FireBtn;
	public GameObject BloodBtn;
	public GameObject GrenadeBtn;
	public GameObject ReloadBtn;
	public UISprite BackGround;
	public UISprite ForeGround;
	public UILabel BloodValue;
	
	/// <summary>
	/// Static and read each frame during step 3: false shows the fly demo, true shows the lowered
	/// view and starts the game.
	/// </summary>
	public static bool isFlyTutorial=false;
	public GameObject flyDemo;
	bool isOpenFlyDemo=false;
	public GameObject openDownBack;
	bool isOpenDownBack=false;
	/// <summary>
	/// PlayerPrefs "PASSFLY"; 0 lets the two fly branches of step 3 run, and 1 skips them.
	/// </summary>
	int isPassFly=0;
	
	void Awake()
	{
		TutorialIndex = PlayerPrefs.GetInt("TUTORIAL",0);
		isPassFly=PlayerPrefs.GetInt("PASSFLY",0);
		// A step inside a group resumes at that group's first step; for example, a saved 11
		// restarts at 9.
		if(TutorialIndex==10 || TutorialIndex==9 || TutorialIndex==11 || TutorialIndex==12)
		{
			TutorialIndex = 9;
		}
		// Resuming at step 4 falls back to 3 and resets Data.descCount.
		if(TutorialIndex==4)
		{
			TutorialIndex = 3;
			Data.descCount = 0;
		}
		if(TutorialIndex==6 || TutorialIndex==7)
		{
			TutorialIndex = 5;
		}
		
		// This check runs before 14 and 15 are moved to 13, so a saved 14 does not reach it during
		// the same Awake.
		if(TutorialIndex==13 && UIMenuBase.CurrentSelectLevel==UIMenuBase.ClickLevel.TwoLevel)
		{
			Tutorials[12].SetActive(false);
			FireBtn.GetComponent<UISprite>().depth=3;
		}
		if(TutorialIndex==14 || TutorialIndex==15)
		{
			TutorialIndex=13;
		}
	}
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		// While the step is at most 8 on level one in Classic mode, with GameInUI shown and
		// GameBegin and SimpleTutorial hidden, life, its label and its slider are set to 60/100
		// every frame. This keeps the step 8 condition Player.CurLifeValue<100 true.
		if( TutorialIndex<=8 && !GameBegin.activeSelf &&
			!UIGameIn.instance.SimpleTutorial.activeSelf 
			&& UIGameIn.instance.GameInUI.activeSelf 
			&& UIMenuBase.CurrentSelectLevel==UIMenuBase.ClickLevel.OneLevel 
			&& Data.MoShi==Data.GameModule.Classic)
		{
			Player.CurLifeValue = 60;
			BloodValue.text = "60/100";
			UIGameIn.instance.BloodSlider.value = 0.6f;
		}
		
		// Steps beyond the array skip all step logic, and of those only 16 is handled, in the else
		// below.
		if(TutorialIndex < Tutorials.Length) 
		{
			// The step branches run only in Classic mode. Other modes reach only the game-over,
			// life and step-13 checks.
			if(Data.MoShi==Data.GameModule.Classic)
			{
				if(TutorialIndex==0 && Data.descCount<1 && UIMapSelect._instance.MapUI.activeSelf)	//经典模式下介绍目标是否显示
				{
					// Sprite depth 52 with label depth 53 is the raised pair used throughout, so
					// the label draws above its own sprite.
					SelectMode.GetComponent<UISprite>().depth=52;
					SelectMode.transform.FindChild("tileLabel").GetComponent<UILabel>().depth=53;
					Tutorials[TutorialIndex].SetActive(true);
				}
				else if(TutorialIndex==1 && SelectLevel.activeInHierarchy)			//拖动选关布景活跃时
				{
					// From step 1 on, each branch hides the entry of the step before it.
					Tutorials[TutorialIndex-1].SetActive(false);
					SelectLevel.GetComponent<UISprite>().depth=52;
					SelectLevel.transform.FindChild("Num").GetComponent<UILabel>().depth=53;
					Tutorials[TutorialIndex].SetActive(true);
				}
				
				else if(TutorialIndex==2 && GameStart.activeInHierarchy && SelectLevel.activeInHierarchy)		//当拖动布景选定第一关显示
				{
					Tutorials[TutorialIndex-1].SetActive(false);
					Tutorials[TutorialIndex].SetActive(true);	
					SelectLevelBox.GetComponent<UISprite>().depth=51;
					SelectLevel.GetComponent<UISprite>().depth=51;
					SelectLevel.transform.FindChild("Num").GetComponent<UILabel>().depth=52;
					GameStart.GetComponent<UISprite>().depth=52;
					GameStart.transform.FindChild("label").GetComponent<UILabel>().depth=53;
				}
				else if(TutorialIndex==3 && !GameBegin.activeSelf && !isFlyTutorial && isPassFly==0
					&& UIMenuBase._instance.isHaveFlyTutorial)  //在开场动画时，直升飞机昨走到制定位置前解说
				{
					// This branch runs when the fly demo has not started and has not been passed.
					// It returns SelectLevel to depths 3 and 12 and opens flyDemo once, with
					// isOpenFlyDemo guarding against reopening it.
					SelectLevel.GetComponent<UISprite>().depth=3;
					SelectLevel.transform.FindChild("Num").GetComponent<UILabel>().depth=12;
					Tutorials[TutorialIndex-1].SetActive(false);
					if(!isOpenFlyDemo)
					{
						flyDemo.SetActive(true);
						isOpenFlyDemo=true;
					}
				}
				else if(TutorialIndex==3 && !GameBegin.activeSelf && isFlyTutorial && isPassFly==0
					&& UIMenuBase._instance.isHaveFlyTutorial)  //在开场动画时，直升飞机昨走到制定位置前解说
				{
					// openDownBack opens once, but StartGameDelay and StopMenuAudio are called on
					// every frame that this condition holds.
					if(!isOpenDownBack)
					{
						openDownBack.SetActive(true);
						isOpenDownBack=true;
					}
					UIMenuBase._instance.StartGameDelay();
					AudioManager.instance.StopMenuAudio();
				}
				else if(TutorialIndex==3 && GameBegin.activeSelf)  //在开场动画结束后的过渡
				{
					// This branch runs once GameBegin is shown. It closes the demo and stores
					// PASSFLY as 1, so a later Awake loads 1 and both fly branches are skipped.
					// Without the fly tutorial, the SelectLevel depth reset from the first branch
					// happens here instead.
					if(isOpenFlyDemo && UIMenuBase._instance.isHaveFlyTutorial)
					{
						flyDemo.SetActive(false);
						isOpenFlyDemo=false;
					}
					isPassFly=1;
					PlayerPrefs.SetInt("PASSFLY",isPassFly);
					if(!UIMenuBase._instance.isHaveFlyTutorial)
					{
						SelectLevel.GetComponent<UISprite>().depth=3;
						SelectLevel.transform.FindChild("Num").GetComponent<UILabel>().depth=12;
						Tutorials[TutorialIndex-1].SetActive(false);
					}
					
					Tutorials[TutorialIndex].SetActive(true);	
					GameBegin.transform.FindChild("okBtn").GetComponent<UISprite>().depth=52;
					GameBegin.transform.FindChild("okBtn").GetComponentInChildren<UILabel>().depth=53;
				}
				
				else if(TutorialIndex==4 && !GameBegin.activeSelf)
				{
					// Step 4 shows its entry and moves to 5 in the same frame. Tutorials[4] stays
					// visible until step 5's inner condition holds.
					Tutorials[TutorialIndex-1].SetActive(false);
					Tutorials[TutorialIndex].SetActive(true);	
					TutorialIndex++;
				}
				else if(TutorialIndex==5)  //当开场动画结束时，直升飞机走到指定位置解说
				{
					// Step 5 does nothing until GameInUI and SimpleTutorial are both shown with
					// GameBegin hidden.
					if(UIGameIn.instance.GameInUI.activeSelf && !GameBegin.activeSelf 
						&& UIGameIn.instance.SimpleTutorial.activeSelf)
					{
						Tutorials[TutorialIndex-1].SetActive(false);
						Tutorials[TutorialIndex].SetActive(true);
					}
				}
				//第三步切换到武器介绍--------------------
				else if(TutorialIndex==6 && UIGameIn.instance.SimpleTutorial.activeSelf
					&& UIGameIn.instance.GameInUI.activeSelf && Data.ShiYongQiang!=9 
					&& Data.ShiYongQiang!=10)
				{
					// Steps 6 to 9 need Data.ShiYongQiang to be neither 9 nor 10, while steps 10
					// to 12 need it to be 9 or 10. Changing that value is what lets the later
					// steps appear.
					Tutorials[TutorialIndex-1].SetActive(false);
					Tutorials[TutorialIndex].SetActive(true);	
					FireBtn.transform.FindChild("Sprite").GetComponent<UISprite>().depth=52;
					FireBtn.GetComponent<UISprite>().depth=51;
				}
				else if(TutorialIndex==7 && !GameBegin.activeSelf && UIGameIn.instance.SimpleTutorial.activeSelf
					&& UIGameIn.instance.GameInUI.activeSelf 
					&& Data.ShiYongQiang!=9 && Data.ShiYongQiang!=10)
				{
					// Step 7 lowers FireBtn again and raises ReloadBtn. It also sets life to 60
					// and enables reload so that button can be used.
					FireBtn.transform.FindChild("Sprite").GetComponent<UISprite>().depth=3;
					FireBtn.GetComponent<UISprite>().depth=1;
					Tutorials[TutorialIndex-1].SetActive(false);
					Tutorials[TutorialIndex].SetActive(true);	
					ReloadBtn.transform.FindChild("Sprite").GetComponent<UISprite>().depth=53;
					ReloadBtn.GetComponent<UISprite>().depth=51;
					Player.CurLifeValue = 60;
					
					ReloadBtn.GetComponent<UIButton>().isEnabled=true;
				}
				else if(TutorialIndex==8 && Player.CurLifeValue<100 && !GameBegin.activeSelf 
					&& UIGameIn.instance.SimpleTutorial.activeSelf && UIGameIn.instance.GameInUI.activeSelf 
					&& UIMenuBase.CurrentSelectLevel==UIMenuBase.ClickLevel.OneLevel)
				{
					// Step 8 lowers reload and disables both reload and gun change. It raises the
					// blood button and the blood bar widgets to 53 and enables the blood button.
					ReloadBtn.transform.FindChild("Sprite").GetComponent<UISprite>().depth=3;
					ReloadBtn.GetComponent<UISprite>().depth=1;
					Tutorials[TutorialIndex-1].SetActive(false);
					ChangeGun.GetComponent<UIButton>().isEnabled=false;
					ReloadBtn.GetComponent<UIButton>().isEnabled=false;
					Tutorials[TutorialIndex].SetActive(true);	
					BloodBtn.transform.FindChild("Sprite").GetComponent<UISprite>().depth=53;
					BloodBtn.GetComponent<UISprite>().depth=51;
					BackGround.depth=53;
					ForeGround.depth=53;
					BloodValue.depth=53;
					BloodBtn.GetComponent<UIButton>().isEnabled=true;
				}
				else if(TutorialIndex==9 && !GameBegin.activeSelf && UIGameIn.instance.SimpleTutorial.activeSelf 
					&& UIGameIn.instance.GameInUI.activeSelf && Data.ShiYongQiang!=9 
					&& Data.ShiYongQiang!=10 && UIMenuBase.CurrentSelectLevel==UIMenuBase.ClickLevel.OneLevel)
				{
					// Step 9 returns the blood bar widgets to depths 1, 5 and 2, below the raised
					// layer, and highlights ChangeGun.
					BackGround.depth=1;
					ForeGround.depth=5;
					BloodValue.depth=2;
					ReloadBtn.GetComponent<UISprite>().depth=1;
					BloodBtn.transform.FindChild("Sprite").GetComponent<UISprite>().depth=3;
					BloodBtn.GetComponent<UISprite>().depth=1;
					Tutorials[TutorialIndex-1].SetActive(false);
					Tutorials[TutorialIndex].SetActive(true);	
					ChangeGun.transform.FindChild("Sprite").GetComponent<UISprite>().depth=53;
					ChangeGun.GetComponent<UISprite>().depth=51;
				}
				else if(TutorialIndex==10 && ( Data.ShiYongQiang==9 || Data.ShiYongQiang==10 ))
				{
					// Steps 10 to 12 move the highlight from ChangeGun to SlightBtn and then to
					// FireBtn. Step 12 also enables FireBtn.
					ChangeGun.transform.FindChild("Sprite").GetComponent<UISprite>().depth=3;
					ChangeGun.GetComponent<UISprite>().depth=1;
					Tutorials[TutorialIndex-1].SetActive(false);
					Tutorials[TutorialIndex].SetActive(true);	
					SlightBtn.transform.FindChild("Sprite").GetComponent<UISprite>().depth=53;
					SlightBtn.GetComponent<UISprite>().depth=51;
				}
				else if(TutorialIndex==11 && (Data.ShiYongQiang==9 || Data.ShiYongQiang==10))
				{
					ChangeGun.GetComponent<UISprite>().depth=1;
					Tutorials[TutorialIndex-1].SetActive(false);
					Tutorials[TutorialIndex].SetActive(true);	
					SlightBtn.transform.FindChild("Sprite").GetComponent<UISprite>().depth=3;
					SlightBtn.GetComponent<UISprite>().depth=1;
				}
				else if(TutorialIndex==12 && (Data.ShiYongQiang==9 || Data.ShiYongQiang==10))
				{
					SlightBtn.GetComponent<UISprite>().depth=1;
					Tutorials[TutorialIndex-1].SetActive(false);
					Tutorials[TutorialIndex].SetActive(true);	
					FireBtn.transform.FindChild("Sprite").GetComponent<UISprite>().depth=53;
					FireBtn.GetComponent<UISprite>().depth=51;
					FireBtn.GetComponent<UIButton>().isEnabled=true;
				}
				else if(TutorialIndex==13 && !GameBegin.activeSelf && UIGameIn.instance.SimpleTutorial.activeSelf 
					&& UIGameIn.instance.GameInUI.activeSelf 
					&& UIMenuBase.CurrentSelectLevel==UIMenuBase.ClickLevel.TwoLevel)
				{
					// Step 13 is taught only on level two, where it lowers FireBtn and raises and
					// enables GrenadeBtn.
					FireBtn.transform.FindChild("Sprite").GetComponent<UISprite>().depth=3;
					FireBtn.GetComponent<UISprite>().depth=1;
					Tutorials[TutorialIndex-1].SetActive(false);
					Tutorials[TutorialIndex].SetActive(true);	
					GrenadeBtn.transform.FindChild("Sprite").GetComponent<UISprite>().depth=53;
					GrenadeBtn.GetComponent<UISprite>().depth=51;
					GrenadeBtn.GetComponent<UIButton>().isEnabled=true;
				}
				else if(TutorialIndex==14 && !GameBegin.activeSelf && UIGameIn.instance.SimpleTutorial.activeSelf 
					&& UIGameIn.instance.GameInUI.activeSelf )
				{
					// Step 14 disables the grenade button and lowers it again.
					Tutorials[TutorialIndex-1].SetActive(false);
					Tutorials[TutorialIndex].SetActive(true);	
					GrenadeBtn.GetComponent<UIButton>().isEnabled=false;
					GrenadeBtn.transform.FindChild("Sprite").GetComponent<UISprite>().depth=3;
					GrenadeBtn.GetComponent<UISprite>().depth=1;
				}
				else if(TutorialIndex==15 && !GameBegin.activeSelf && UIGameIn.instance.SimpleTutorial.activeSelf 
					&& UIGameIn.instance.GameInUI.activeSelf )
				{
					// Step 15 raises FireBtn and re-enables every UIButton under FireBtn's parent,
					// plus ChangeGun and the grenade button and its collider.
					Tutorials[TutorialIndex-1].SetActive(false);
					Tutorials[TutorialIndex].SetActive(true);	
					FireBtn.transform.FindChild("Sprite").GetComponent<UISprite>().depth=53;
					FireBtn.GetComponent<UISprite>().depth=51;
					foreach(UIButton button in FireBtn.transform.parent.GetComponentsInChildren<UIButton>())
					{
						button.isEnabled=true;
					}
					ChangeGun.GetComponent<UIButton>().isEnabled=true;
					GrenadeBtn.GetComponent<UIButton>().isEnabled=true;
					GrenadeBtn.GetComponent<BoxCollider>().enabled=true;
				}
			}
			
			// Deactivating the object stops later Update calls. The checks below still run for the
			// current frame.
			if(UIGameOver._instance.GameOverUI.activeSelf)
			{
				gameObject.SetActive(false);
			}
			if(Player.CurLifeValue<=0)
			{
				gameObject.SetActive(false);
			}
			
			// Both level checks do the same thing on every frame at step 13. They run after the
			// branch above, so on level two FireBtn ends each frame at depth 53, not the 1 set in
			// step 13.
			if(TutorialIndex==13 && UIMenuBase.CurrentSelectLevel==UIMenuBase.ClickLevel.OneLevel)
			{
				Tutorials[12].SetActive(false);
				FireBtn.GetComponent<UISprite>().depth=53;
			}
			if(TutorialIndex==13 && UIMenuBase.CurrentSelectLevel==UIMenuBase.ClickLevel.TwoLevel)
			{
				Tutorials[12].SetActive(false);
				FireBtn.GetComponent<UISprite>().depth=53;
			}
		}
		else
		if(TutorialIndex == 16)
		{
				// Step 16 closes the last entry, Tutorials[15], and lowers FireBtn.
				Tutorials[TutorialIndex-1].SetActive(false);
			FireBtn.transform.FindChild("Sprite").GetComponent<UISprite>().depth=3;
			FireBtn.GetComponent<UISprite>().depth=1;
		}
		
		


	}
		
}
