/*
 * Drives one shop entry whose kind is set by Type, reading and writing the shared balances, levels
 * and Upgrade_Info tables in GlobalStatic. Change looks up the entry for the next level (current
 * level + 1) and fills the title, description, cost, image and bonus texts, falling back to the
 * current level's entry and showing "Max" when the next entry is null. Buy checks the balance
 * against that next level's cost, then deducts it, raises the level, reports the new balance and
 * skill level through GlobalStatic.server, and calls Change to show the following level. Update
 * runs every frame and turns the buy button on or off from the current Gold or Diamond balance.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Globalization;

public class Item_Store : MonoBehaviour 
{

	/// <summary>
	/// Change never reassigns this for Armor, ObsidianSword or ADS, so for those types it keeps
	/// whatever it held before Change ran.
	/// </summary>
	public Upgrade_Info info;
	public Gui gui;
	public Text title;
	public Text description;
	public Text B1;
	public Text B2;
	public Text Cost;
	public Image Img;
	/// <summary>
	/// Selects which branch runs in Buy, Update and Change, so every per-type block keys off this
	/// single value.
	/// </summary>
	public Upgrade Type;

	public AudioClip buy_S;

	public Button BuyB;

	void Start () 
	{
		// For ADS Change never runs, so the title, cost and image keep the values they had at
		// start.
		if( Type != Upgrade.ADS)
		Change ();
	}
	
	/// <summary>
	/// Every branch uses &gt;=, so an exact balance is enough: with Gold 100 and a next cost of 100
	/// the purchase goes through and Gold ends at 0.
	/// </summary>
	public void Buy()
	{

		if (Type == Upgrade.Armor) 
		{
			if (GlobalStatic.Diamond >= 5) 
			{
					// Armor is a one-time purchase: the level is set to 1 rather than incremented,
					// and Update treats 1 as owned.
					GlobalStatic.AudioSource.PlayOneShot(buy_S, 1.0f);
					GlobalStatic.Diamond -= 5;
					GlobalStatic.Armor = 1;
					GlobalStatic.server.SetDiamonds_(true);
					GlobalStatic.server.Setskill_ (true, "Armor", GlobalStatic.Armor);
			}

		}

		if (Type == Upgrade.ObsidianSword) 
		{
			if (GlobalStatic.Diamond >= 20) 
			{
					GlobalStatic.AudioSource.PlayOneShot(buy_S, 1.0f);
					GlobalStatic.Diamond -= 20;
					// This sets the sword level straight to 4, the value Update treats as the top
					// for both Sword and ObsidianSword, so the regular Sword entry also switches
					// to "Max".
					GlobalStatic.Current_lvl_Sword = 4;
					GlobalStatic.server.SetDiamonds_(true);
					GlobalStatic.server.Setskill_ (true, "Sword", GlobalStatic.Current_lvl_Sword);
			}
			
		}


			
		if (Type == Upgrade.MoreTime) 
	    {
				// The cost read here is the entry at current level + 1, the same entry Change has
				// on display.
				if (GlobalStatic.Gold >= GlobalStatic.Up_Infos_MoreTime [GlobalStatic.Current_lvl_MoreTime + 1].Cost) 
					{
					    GlobalStatic.AudioSource.PlayOneShot(buy_S, 1.0f);
						GlobalStatic.Gold -= GlobalStatic.Up_Infos_MoreTime [GlobalStatic.Current_lvl_MoreTime + 1].Cost;
						// The level rises only after the deduction, so the cost taken is the one
						// for the level being bought.
						GlobalStatic.Current_lvl_MoreTime++;
						GlobalStatic.server.SetCoins_ (true);
						GlobalStatic.server.Setskill_ (true, "MoreTime", GlobalStatic.Current_lvl_MoreTime);
						// Refreshes the panel so it shows the following level, or "Max" when the
						// table has no entry past the new level.
						Change ();
					}
		}

		if (Type == Upgrade.Sword) 
		{
			if (GlobalStatic.Gold >= GlobalStatic.Up_Infos_Sword [GlobalStatic.Current_lvl_Sword + 1].Cost) 
				{
					GlobalStatic.AudioSource.PlayOneShot(buy_S, 1.0f);
					GlobalStatic.Gold -= GlobalStatic.Up_Infos_Sword [GlobalStatic.Current_lvl_Sword + 1].Cost;
					GlobalStatic.Current_lvl_Sword++;
					GlobalStatic.server.SetCoins_ (true);
					GlobalStatic.server.Setskill_ (true, "Sword", GlobalStatic.Current_lvl_Sword);
		        	Change ();
				}
	   }


		if (Type == Upgrade.Lucky) 
		{
			if (GlobalStatic.Gold >= GlobalStatic.Up_Infos_Lucky [GlobalStatic.Current_lvl_luck + 1].Cost) 
				{
					GlobalStatic.AudioSource.PlayOneShot(buy_S, 1.0f);
					GlobalStatic.Gold -= GlobalStatic.Up_Infos_Lucky [GlobalStatic.Current_lvl_luck + 1].Cost;
					GlobalStatic.Current_lvl_luck++;
					GlobalStatic.server.SetCoins_ (true);
					GlobalStatic.server.Setskill_ (true, "Luck", GlobalStatic.Current_lvl_luck);
					Change ();
				}
		}

		if (Type == Upgrade.Hammer) 
		{
			if (GlobalStatic.Gold >= GlobalStatic.Up_Infos_Hammer [((int)GlobalStatic.Current_Hammer) + 1].Cost) 
				{
					GlobalStatic.AudioSource.PlayOneShot(buy_S, 1.0f);
					GlobalStatic.Gold -= GlobalStatic.Up_Infos_Hammer [((int)GlobalStatic.Current_Hammer) + 1].Cost;
					GlobalStatic.Current_Hammer = GlobalStatic.Current_Hammer+1;
					GlobalStatic.server.SetCoins_ (true);
					GlobalStatic.server.Setskill_ (true, "Hammer", ((int)GlobalStatic.Current_Hammer));
					Change ();
				}
		}

		if (Type == Upgrade.Block) 
		{
			// Current_Blocks is handled like Current_Hammer: cast to int to index the table and
			// stepped by +1.
			if (GlobalStatic.Gold >= GlobalStatic.Up_Infos_Blocks [((int)GlobalStatic.Current_Blocks) + 1].Cost)
				{
					GlobalStatic.AudioSource.PlayOneShot(buy_S, 1.0f);
					GlobalStatic.Gold -= GlobalStatic.Up_Infos_Blocks [((int)GlobalStatic.Current_Blocks) + 1].Cost;
					GlobalStatic.Current_Blocks = GlobalStatic.Current_Blocks+1;
					GlobalStatic.server.SetCoins_ (true);
					GlobalStatic.server.Setskill_ (true, "Block", ((int)GlobalStatic.Current_Blocks));
					Change ();
				}
		}

		if (Type == Upgrade.book_archi) 
		{
			if (GlobalStatic.Gold >= GlobalStatic.Up_Infos_Blook_Pts [GlobalStatic.Current_lvl_Book_PTS + 1].Cost)
				{
					GlobalStatic.AudioSource.PlayOneShot(buy_S, 1.0f);
				    GlobalStatic.Gold -= GlobalStatic.Up_Infos_Blook_Pts [GlobalStatic.Current_lvl_Book_PTS + 1].Cost;
					GlobalStatic.Current_lvl_Book_PTS++;
					GlobalStatic.server.SetCoins_ (true);
					GlobalStatic.server.Setskill_ (true, "Book_S", GlobalStatic.Current_lvl_Book_PTS);
					Change ();
				}
		}

		if (Type == Upgrade.book_gold) 
		{
			if (GlobalStatic.Gold >= GlobalStatic.Up_Infos_Blook_Gold [GlobalStatic.Current_lvl_Book_Gold + 1].Cost)
				{
					GlobalStatic.AudioSource.PlayOneShot(buy_S, 1.0f);
					GlobalStatic.Gold -= GlobalStatic.Up_Infos_Blook_Gold [GlobalStatic.Current_lvl_Book_Gold + 1].Cost;
					GlobalStatic.Current_lvl_Book_Gold++;
					GlobalStatic.server.SetCoins_ (true);
					GlobalStatic.server.Setskill_ (true, "Book_G", GlobalStatic.Current_lvl_Book_Gold);
					Change ();
				}
		}

		if (Type == Upgrade.MoreTap) 
		{
			if (GlobalStatic.Gold >= GlobalStatic.Up_Infos_moretap [GlobalStatic.Current_lvl_moretap + 1].Cost)
				{
					GlobalStatic.AudioSource.PlayOneShot(buy_S, 1.0f);
					GlobalStatic.Gold -= GlobalStatic.Up_Infos_moretap [GlobalStatic.Current_lvl_moretap + 1].Cost;
					GlobalStatic.Current_lvl_moretap++;
					GlobalStatic.server.SetCoins_ (true);
					GlobalStatic.server.Setskill_ (true, "MoreTap", GlobalStatic.Current_lvl_moretap);
					Change ();
				}
		}
		
		if (Type == Upgrade.AutoClick) 
		{
			if (GlobalStatic.Gold >= GlobalStatic.Up_Infos_AutoBuild [GlobalStatic.Current_lvl_AutoBuild + 1].Cost)
				{
					GlobalStatic.AudioSource.PlayOneShot(buy_S, 1.0f);
					GlobalStatic.Gold -= GlobalStatic.Up_Infos_AutoBuild [GlobalStatic.Current_lvl_AutoBuild + 1].Cost;
					GlobalStatic.Current_lvl_AutoBuild++;
					GlobalStatic.server.SetCoins_ (true);
					GlobalStatic.server.Setskill_ (true, "Autotap", GlobalStatic.Current_lvl_AutoBuild);
					Change ();
				}
		}

		// This runs after every call, including calls where nothing was bought because the balance
		// was too low.
		gui.BlockChange_gui ();
	}


	/// <summary>
	/// Re-evaluates each frame from the live balances, so the button follows any change to Gold or
	/// Diamond, not only changes made by Buy.
	/// </summary>
	void Update()
	{
		if (Type == Upgrade.ObsidianSword)
		{
			// Level 4 counts as already owned, so the button stays off and the cost reads "Max".
			if (GlobalStatic.Current_lvl_Sword != 4) 
			{
				if (GlobalStatic.Diamond >= 20)
					BuyB.interactable = true;
				else
					BuyB.interactable = false;
				
			} else 
			{
				BuyB.interactable = false;
				Cost.text = "Max";
			}
			
		}
		
		if (Type == Upgrade.Armor)
		{
			if (GlobalStatic.Armor != 1) 
			{
				if (GlobalStatic.Diamond >= 5)
					BuyB.interactable = true;
				else
					BuyB.interactable = false;
				
			} else 
			{
				BuyB.interactable = false;
				Cost.text = "Max";
			}
			
		}

		// A null next entry means the top level is reached, so this block is skipped and the
		// button keeps the disabled state set by Change.
		if (Type == Upgrade.MoreTime && GlobalStatic.Up_Infos_MoreTime[GlobalStatic.Current_lvl_MoreTime + 1] != null) 
		{
			if (GlobalStatic.Gold >= GlobalStatic.Up_Infos_MoreTime [GlobalStatic.Current_lvl_MoreTime + 1].Cost)
				BuyB.interactable = true;
			else
				BuyB.interactable = false;
		}

		if (Type == Upgrade.Lucky && GlobalStatic.Up_Infos_Lucky[GlobalStatic.Current_lvl_luck + 1] != null) 
		{
			if (GlobalStatic.Gold >= GlobalStatic.Up_Infos_Lucky [GlobalStatic.Current_lvl_luck + 1].Cost)
				BuyB.interactable = true;
			else
				BuyB.interactable = false;
		}
		
		if (Type == Upgrade.Sword) 
		{
			// Sword is capped at level 4 here whatever the table holds, so at 4 the entry is shown
			// as maxed even if a fifth entry exists.
			if (GlobalStatic.Current_lvl_Sword < 4)
			{
				if(GlobalStatic.Up_Infos_Sword [GlobalStatic.Current_lvl_Sword + 1]!=null)
				{
					if (GlobalStatic.Gold >= GlobalStatic.Up_Infos_Sword [GlobalStatic.Current_lvl_Sword + 1].Cost)
						BuyB.interactable = true;
					else
						BuyB.interactable = false;
				}
			} else 
			{
				BuyB.interactable = false;
				Cost.text = "Max";
			}
		}
		
		if (Type == Upgrade.Hammer) 
		{
			// Hammer and the remaining types have no fixed cap, so the null next entry alone marks
			// the top level.
			if (GlobalStatic.Up_Infos_Hammer [((int)GlobalStatic.Current_Hammer) + 1] != null) 
			{
				if (GlobalStatic.Gold >= GlobalStatic.Up_Infos_Hammer [((int)GlobalStatic.Current_Hammer) + 1].Cost)
					BuyB.interactable = true;
				else
					BuyB.interactable = false;
			}
		}
		
		if (Type == Upgrade.Block) 
		{
			if (GlobalStatic.Up_Infos_Blocks [((int)GlobalStatic.Current_Blocks) + 1] != null) 
			{
				if (GlobalStatic.Gold >= GlobalStatic.Up_Infos_Blocks [((int)GlobalStatic.Current_Blocks) + 1].Cost)
					BuyB.interactable = true;
				else
					BuyB.interactable = false;
			}

		}

		if (Type == Upgrade.book_gold) 
		{
			if (GlobalStatic.Up_Infos_Blook_Gold [GlobalStatic.Current_lvl_Book_Gold + 1] != null) 
			{
				if (GlobalStatic.Gold >= GlobalStatic.Up_Infos_Blook_Gold [GlobalStatic.Current_lvl_Book_Gold + 1].Cost)
					BuyB.interactable = true;
				else
					BuyB.interactable = false;
			}
		}
		if (Type == Upgrade.book_archi) 
		{
			if (GlobalStatic.Up_Infos_Blook_Pts [GlobalStatic.Current_lvl_Book_PTS + 1] != null) 
			{
				if (GlobalStatic.Gold >= GlobalStatic.Up_Infos_Blook_Pts [GlobalStatic.Current_lvl_Book_PTS + 1].Cost)
					BuyB.interactable = true;
				else
					BuyB.interactable = false;
			}
		}

		if (Type == Upgrade.MoreTap) 
		{
			if (GlobalStatic.Up_Infos_moretap [GlobalStatic.Current_lvl_moretap + 1] != null) 
			{
				if (GlobalStatic.Gold >= GlobalStatic.Up_Infos_moretap [GlobalStatic.Current_lvl_moretap + 1].Cost)
					BuyB.interactable = true;
				else
					BuyB.interactable = false;
			}
		}

		if (Type == Upgrade.AutoClick) 
		{
			if (GlobalStatic.Up_Infos_AutoBuild [GlobalStatic.Current_lvl_AutoBuild + 1] != null) 
			{
				if (GlobalStatic.Gold >= GlobalStatic.Up_Infos_AutoBuild [GlobalStatic.Current_lvl_AutoBuild + 1].Cost)
					BuyB.interactable = true;
				else
					BuyB.interactable = false;
			}
		}
	}

	/// <summary>
	/// Picks the Upgrade_Info to show for Type, fills the UI from it and disables buying at the top
	/// level; Start calls it once and Buy calls it after each level-based purchase.
	/// </summary>
	void Change () 
	{
		bool max_lvl = false;

		if (Type == Upgrade.MoreTime)
		{
			// The lookup uses current level + 1 because the panel advertises the level that Buy
			// would purchase next.
			info = GlobalStatic.Up_Infos_MoreTime [(GlobalStatic.Current_lvl_MoreTime + 1)];
		}

		if (Type == Upgrade.Lucky)
		{
			info = GlobalStatic.Up_Infos_Lucky [(GlobalStatic.Current_lvl_luck + 1)];
		}

		if (Type == Upgrade.Sword)
		{
			info = GlobalStatic.Up_Infos_Sword [(GlobalStatic.Current_lvl_Sword + 1)];
		}

		if (Type == Upgrade.Hammer)
		{
			info = GlobalStatic.Up_Infos_Hammer [((int)GlobalStatic.Current_Hammer) + 1];
		}

		if (Type == Upgrade.Block)
		{
			info = GlobalStatic.Up_Infos_Blocks [((int)GlobalStatic.Current_Blocks) + 1];
		}

		if (Type == Upgrade.MoreTap)
		{
			info = GlobalStatic.Up_Infos_moretap [GlobalStatic.Current_lvl_moretap + 1];
		}

		if (Type == Upgrade.book_archi)
		{
			info = GlobalStatic.Up_Infos_Blook_Pts[GlobalStatic.Current_lvl_Book_PTS+1];
		}

		if (Type == Upgrade.book_gold)
		{
			info = GlobalStatic.Up_Infos_Blook_Gold [GlobalStatic.Current_lvl_Book_Gold+1];
		}

		if (Type == Upgrade.AutoClick)
		{
			info = GlobalStatic.Up_Infos_AutoBuild [GlobalStatic.Current_lvl_AutoBuild + 1];
		}



		// A null next entry marks the top level, so the current level's entry is shown instead to
		// keep the title and description filled in.
		if (info == null) 
		{
			
			max_lvl = true;
						
						if (Type == Upgrade.MoreTime)
						{
							info = GlobalStatic.Up_Infos_MoreTime [GlobalStatic.Current_lvl_MoreTime];
						}

						if (Type == Upgrade.Lucky)
						{
							info = GlobalStatic.Up_Infos_Lucky [GlobalStatic.Current_lvl_luck];
						}
			
						if (Type == Upgrade.Sword)
						{
							info = GlobalStatic.Up_Infos_Sword [GlobalStatic.Current_lvl_Sword];
						}

						if (Type == Upgrade.Hammer)
						{
							info = GlobalStatic.Up_Infos_Hammer [((int)GlobalStatic.Current_Hammer)];
						}

						if (Type == Upgrade.Block)
						{
							info = GlobalStatic.Up_Infos_Blocks [((int)GlobalStatic.Current_Blocks)];
						}

						if (Type == Upgrade.MoreTap)
						{
							info = GlobalStatic.Up_Infos_moretap [GlobalStatic.Current_lvl_moretap];
						}

						if (Type == Upgrade.book_archi)
						{
							info = GlobalStatic.Up_Infos_Blook_Pts[GlobalStatic.Current_lvl_Book_PTS];
						}

						
						if (Type == Upgrade.book_gold)
						{
							info = GlobalStatic.Up_Infos_Blook_Gold [GlobalStatic.Current_lvl_Book_Gold];
						}
						
						if (Type == Upgrade.AutoClick)
						{
							info = GlobalStatic.Up_Infos_AutoBuild [GlobalStatic.Current_lvl_AutoBuild];
						}


		}

		if (info != null) 
		{
			title.text = info.Name;
			description.text = info.Description;

			// The cost is shown with spaces between digit groups and no decimals, so a cost of
			// 1234567 is displayed as "1 234 567".
			NumberFormatInfo setSeparator = new NumberFormatInfo();
			setSeparator.NumberGroupSeparator = " ";
			setSeparator.NumberDecimalDigits = 0;
			string theString = info.Cost.ToString("N", setSeparator);

			Cost.text = (theString);

			if (info.sprite != null) 
			{
				Img.sprite = info.sprite;
			}

			// B1 and B2 show the gain over the current level rather than the absolute value: a
			// current Bonus_1 of 10 and a next Bonus_1 of 15 give "+5". At max level info is the
			// current entry, so both read "+0".
			if (info.Type == Upgrade.Hammer)
			{
				B1.text = "+" + (info.Bonus_1 - GlobalStatic.Up_Infos_Hammer [((int)GlobalStatic.Current_Hammer)].Bonus_1);
				B2.text = "+" + (info.Bonus_2 - GlobalStatic.Up_Infos_Hammer [((int)GlobalStatic.Current_Hammer)].Bonus_2);
			}


			if (info.Type == Upgrade.Block)
			{
				B1.text = "+" + (info.Bonus_1 - GlobalStatic.Up_Infos_Blocks [((int)GlobalStatic.Current_Blocks)].Bonus_1);
				B2.text = "+" + (info.Bonus_2 - GlobalStatic.Up_Infos_Blocks [((int)GlobalStatic.Current_Blocks)].Bonus_2);
			}

			// The book upgrades show only one bonus, so B2 is not changed for them.
			if (info.Type == Upgrade.book_archi)
			{
				B1.text = "+" + (info.Bonus_1 - GlobalStatic.Up_Infos_Blook_Pts [GlobalStatic.Current_lvl_Book_PTS].Bonus_1);
			}
			
			if (info.Type == Upgrade.book_gold)
			{
				B1.text = "+" + (info.Bonus_1 - GlobalStatic.Up_Infos_Blook_Gold [GlobalStatic.Current_lvl_Book_Gold].Bonus_1);
			}
			
	 
		}

		// Armor and ObsidianSword are left out here because Update sets their disabled state and
		// "Max" text itself from the Armor value and the sword level.
		if(max_lvl)
			if (Type != Upgrade.ObsidianSword)
			    if (Type != Upgrade.Armor)
				{
					BuyB.interactable = false;
					Cost.text = "Max";
				}
	}

}
