/*
 * Runs the same numbered tutorial as TutorialManager, using the shared static name TutorialIndex
 * from PlayerPrefs "TUTORIAL" and the same group restarts in Awake. Raised widgets here use depths
 * 11 and 12 and lowered ones 3 and 4. Every step branch from 5 on waits for SimpleTutorial to be
 * hidden, not shown. There is no fly demo, no PASSFLY, no button enabling, and no branch advances
 * TutorialIndex. Some steps also move the MedicalCount or GenageCount labels together with their
 * buttons.
 */
using UnityEngine;

public class TutorialManager1 : MonoBehaviour 
{
	public GameObject[] Tutorials;
	/// <summary>
	/// Static, so each instance shares one counter. Step n reads Tutorials[n−1] and Tutorials[n].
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
	
	void Awake()
	{
		// A saved step restarts at the first step of its group: 9 to 12 become 9, 4 becomes 3 and
		// resets Data.descCount, 6 and 7 become 5, and 14 and 15 become 13.
		TutorialIndex = PlayerPrefs.GetInt("TUTORIAL",0);
		if(TutorialIndex==10 || TutorialIndex==9 || TutorialIndex==11 || TutorialIndex==12)
		{
			TutorialIndex = 9;
		}
		if(TutorialIndex==4)
		{
			TutorialIndex = 3;
			Data.descCount = 0;
		}
		if(TutorialIndex==6 || TutorialIndex==7)
		{
			TutorialIndex = 5;
		}
		
		// This runs before 14 and 15 are moved to 13, so only a saved 13 hides Tutorials[12] here.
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
		// While the step is at most 8 on level one in Classic mode, life is held at 60/100, which
		// keeps step 8's condition Player.CurLifeValue<100 true.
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
		
		// Steps at or past the array length skip the step logic, and only 16 is then handled, in
		// the else below.
		if(TutorialIndex < Tutorials.Length) 
		{
			if(Data.MoShi==Data.GameModule.Classic)
			{
				if(TutorialIndex==0 && Data.descCount<1 && UIMapSelect._instance.MapUI.activeSelf)	//经典模式下介绍目标是否显示
				{
					// Depth 11 for the sprite and 12 for its label is this file's raised pair.
					SelectMode.GetComponent<UISprite>().depth=11;
					SelectMode.transform.FindChild("tileLabel").GetComponent<UILabel>().depth=12;
					Tutorials[TutorialIndex].SetActive(true);
				}
				else if(TutorialIndex==1 && SelectLevel.activeInHierarchy)			//拖动选关布景活跃时
				{
					// Each step from 1 on hides the entry before it.
					Tutorials[TutorialIndex-1].SetActive(false);
					SelectLevel.GetComponent<UISprite>().depth=11;
					SelectLevel.transform.FindChild("Num").GetComponent<UILabel>().depth=12;
					Tutorials[TutorialIndex].SetActive(true);
				}
				
				else if(TutorialIndex==2 && GameStart.activeInHierarchy && SelectLevel.activeInHierarchy)		//当拖动布景选定第一关显示
				{
					Tutorials[TutorialIndex-1].SetActive(false);
					Tutorials[TutorialIndex].SetActive(true);	
					// SelectLevel drops to 3 and 4 while GameStart is raised.
					SelectLevelBox.GetComponent<UISprite>().depth=8;
					SelectLevel.GetComponent<UISprite>().depth=3;
					SelectLevel.transform.FindChild("Num").GetComponent<UILabel>().depth=4;
					GameStart.GetComponent<UISprite>().depth=11;
					GameStart.transform.FindChild("label").GetComponent<UILabel>().depth=12;
				}
				else if(TutorialIndex==3 && GameBegin.activeSelf)  //在开场动画时，直升飞机昨走到制定位置前解说
				{
					// Step 3 waits only for GameBegin to be shown.
					Tutorials[TutorialIndex-1].SetActive(false);
					Tutorials[TutorialIndex].SetActive(true);	
				}
				else if(TutorialIndex==4)  //当开场动画结束时，直升飞机走到指定位置解说
				{
					// Step 4 only hides Tutorials[3] and shows nothing.
					Tutorials[TutorialIndex-1].SetActive(false);
				}
				else if(TutorialIndex==5 && UIGameIn.instance.GameInUI.activeSelf && !GameBegin.activeSelf 
						&& !UIGameIn.instance.SimpleTutorial.activeSelf)
				{
					// Step 5 shows its entry without hiding Tutorials[4].
					Tutorials[TutorialIndex].SetActive(true);
				}
				//第三步切换到武器介绍--------------------
				else if(TutorialIndex==6 && !GameBegin.activeSelf && !UIGameIn.instance.SimpleTutorial.activeSelf
					&& UIGameIn.instance.GameInUI.activeSelf && Data.ShiYongQiang!=9 
					&& Data.ShiYongQiang!=10)
				{
					// Steps 6 to 9 need Data.ShiYongQiang to be neither 9 nor 10, and steps 10 to
					// 12 need it to be 9 or 10.
					Tutorials[TutorialIndex-1].SetActive(false);
					Tutorials[TutorialIndex].SetActive(true);	
					FireBtn.GetComponent<UISprite>().depth=11;
				}
				else if(TutorialIndex==7 && !GameBegin.activeSelf && !UIGameIn.instance.SimpleTutorial.activeSelf
					&& UIGameIn.instance.GameInUI.activeSelf
					&& Data.ShiYongQiang!=9 && Data.ShiYongQiang!=10)
				{
					Tutorials[TutorialIndex-1].SetActive(false);
					Tutorials[TutorialIndex].SetActive(true);	
					// Step 7 moves the highlight from FireBtn to ReloadBtn and sets life to 60.
					FireBtn.GetComponent<UISprite>().depth=3;
					ReloadBtn.GetComponent<UISprite>().depth=11;
					Player.CurLifeValue = 60;
				}
				else if(TutorialIndex==8 && Player.CurLifeValue<100 && !GameBegin.activeSelf 
					&& !UIGameIn.instance.SimpleTutorial.activeSelf && UIGameIn.instance.GameInUI.activeSelf 
					&& UIMenuBase.CurrentSelectLevel==UIMenuBase.ClickLevel.OneLevel)
				{
					// Step 8 moves the highlight to the blood button, its MedicalCount label and
					// the blood bar widgets.
					Tutorials[TutorialIndex-1].SetActive(false);
					Tutorials[TutorialIndex].SetActive(true);	
					ReloadBtn.GetComponent<UISprite>().depth=3;
					BloodBtn.GetComponent<UISprite>().depth=11;
					BloodBtn.transform.FindChild("MedicalCount").GetComponent<UILabel>().depth=11;
					BackGround.depth=11;
					ForeGround.depth=11;
					BloodValue.depth=11;
				}
				else if(TutorialIndex==9 && !GameBegin.activeSelf && !UIGameIn.instance.SimpleTutorial.activeSelf
					&& UIGameIn.instance.GameInUI.activeSelf && Data.ShiYongQiang!=9 
					&& Data.ShiYongQiang!=10 && UIMenuBase.CurrentSelectLevel==UIMenuBase.ClickLevel.OneLevel)
				{
					// Step 9 returns the blood bar to depths 1, 5 and 2 and highlights ChangeGun.
					BackGround.depth=1;
					ForeGround.depth=5;
					BloodValue.depth=2;
					Tutorials[TutorialIndex-1].SetActive(false);
					Tutorials[TutorialIndex].SetActive(true);	
					BloodBtn.GetComponent<UISprite>().depth=3;
					BloodBtn.transform.FindChild("MedicalCount").GetComponent<UILabel>().depth=3;
					ChangeGun.GetComponent<UISprite>().depth=11;
				}
				else if(TutorialIndex==10 && ( Data.ShiYongQiang==9 || Data.ShiYongQiang==10 ))
				{
					// Steps 10 to 12 move the highlight from ChangeGun to SlightBtn and then to
					// FireBtn.
					Tutorials[TutorialIndex-1].SetActive(false);
					Tutorials[TutorialIndex].SetActive(true);	
					ChangeGun.GetComponent<UISprite>().depth=3;
					SlightBtn.GetComponent<UISprite>().depth=11;
				}
				else if(TutorialIndex==11 && (Data.ShiYongQiang==9 || Data.ShiYongQiang==10))
				{
					Tutorials[TutorialIndex-1].SetActive(false);
					Tutorials[TutorialIndex].SetActive(true);	
					SlightBtn.GetComponent<UISprite>().depth=3;
				}
				else if(TutorialIndex==12 && (Data.ShiYongQiang==9 || Data.ShiYongQiang==10))
				{
					Tutorials[TutorialIndex-1].SetActive(false);
					Tutorials[TutorialIndex].SetActive(true);	
					FireBtn.GetComponent<UISprite>().depth=11;
				}
				else if(TutorialIndex==13 && !GameBegin.activeSelf && !UIGameIn.instance.SimpleTutorial.activeSelf 
					&& UIGameIn.instance.GameInUI.activeSelf && UIMenuBase.CurrentSelectLevel==UIMenuBase.ClickLevel.TwoLevel)
				{
					// Step 13 is taught only on level two. It lowers FireBtn and raises the
					// grenade button and its GenageCount label.
					Tutorials[TutorialIndex-1].SetActive(false);
					Tutorials[TutorialIndex].SetActive(true);	
					FireBtn.GetComponent<UISprite>().depth=3;
					GrenadeBtn.GetComponent<UISprite>().depth=11;
					GrenadeBtn.transform.FindChild("GenageCount").GetComponent<UILabel>().depth=11;
				}
				else if(TutorialIndex==14 && !GameBegin.activeSelf && !UIGameIn.instance.SimpleTutorial.activeSelf 
					&& UIGameIn.instance.GameInUI.activeSelf )
				{
					// Step 14 lowers the grenade button and its label again.
					Tutorials[TutorialIndex-1].SetActive(false);
					Tutorials[TutorialIndex].SetActive(true);	
					GrenadeBtn.GetComponent<UISprite>().depth=3;
					GrenadeBtn.transform.FindChild("GenageCount").GetComponent<UILabel>().depth=3;
				}
				else if(TutorialIndex==15 && !GameBegin.activeSelf && !UIGameIn.instance.SimpleTutorial.activeSelf 
					&& UIGameIn.instance.GameInUI.activeSelf )
				{
					// Step 15 raises FireBtn again.
					Tutorials[TutorialIndex-1].SetActive(false);
					Tutorials[TutorialIndex].SetActive(true);	
					FireBtn.GetComponent<UISprite>().depth=11;
				}
			}
			
			// Deactivating stops later Update calls, but the step-13 checks below still run for
			// this frame.
			if(UIGameOver._instance.GameOverUI.activeSelf)
			{
				gameObject.SetActive(false);
			}
			if(Player.CurLifeValue<=0)
			{
				gameObject.SetActive(false);
			}
			
			// At step 13 on either level, Tutorials[12] is hidden and FireBtn is held at depth 3
			// every frame.
			if(TutorialIndex==13 && UIMenuBase.CurrentSelectLevel==UIMenuBase.ClickLevel.OneLevel)
			{
				Tutorials[12].SetActive(false);
				FireBtn.GetComponent<UISprite>().depth=3;
			}
			if(TutorialIndex==13 && UIMenuBase.CurrentSelectLevel==UIMenuBase.ClickLevel.TwoLevel)
			{
				Tutorials[12].SetActive(false);
				FireBtn.GetComponent<UISprite>().depth=3;
			}
		}
		else
		{
			if(TutorialIndex == 16)
			{
				// Step 16 only hides the last entry, Tutorials[15].
				Tutorials[TutorialIndex-1].SetActive(false);
			}
		}
		
		


	}
		
}
