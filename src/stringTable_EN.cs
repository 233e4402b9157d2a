/*
 * Maps a phrase key to its English UI text through one static method, getTranslated. Each call
 * builds a fresh Hashtable holding every key and then returns the entry for the requested key.
 * Because the table is rebuilt on each lookup, the entries that join in game values (the daily and
 * video reward coin amounts, the VIP diamond price and the player's diamond count) show those
 * values as they stand at the moment of the call. The rebuild also means that every call reads
 * VIPManager.instance and PlayerInfo._instance, whatever the key, so both must exist before any
 * text is requested. Keys are matched exactly, case included, as written here.
 */
using UnityEngine;
using System.Collections;
public class stringTable_EN : MonoBehaviour {
	
	
	/// <summary>
	/// Held in a static field but replaced at the start of every call, so no entries carry over
	/// between calls.
	/// </summary>
	private static Hashtable hashtable_EN;
	
	/// <summary>
	/// Example: getTranslated("shop") rebuilds the table and returns "Shop". For a key that no line
	/// below assigns, the Hashtable indexer gives null and ToString on it throws
	/// NullReferenceException, so callers must pass one of these keys.
	/// </summary>
	public static string getTranslated(string _phrase) {
		
		hashtable_EN = new Hashtable();
		
		
		// Assignment through the indexer is used instead of Add, so a key assigned twice is
		// overwritten instead of throwing, and the later line wins.
		hashtable_EN ["shop"]=  "Shop";
		hashtable_EN ["multiplayer"]=  "Multiplayer";
		hashtable_EN ["singleplayer"] =  "Singleplayer";
		hashtable_EN["settings"] = "Settings";
		hashtable_EN ["sound"] = "Sound";
		hashtable_EN ["music"] = "Music";
		hashtable_EN ["language"] = "Language";
		// This key starts with a capital letter, unlike its neighbours. Since the lookup is
		// case-sensitive, "connecting" would not find it.
		hashtable_EN ["Connecting"] = "Connecting";
		hashtable_EN ["createroom"] = "Create Room";
		hashtable_EN["roomname"]= "Room Name";
		hashtable_EN ["password"] = "Password";
		hashtable_EN ["rooms"] = "ROOMS";
		hashtable_EN ["players"] = "PLAYERS";
		hashtable_EN ["name"] = "NAME";
		hashtable_EN ["status"] = "STATUS";
		// Callers must pass this key exactly as spelled here, because the match is exact.
		hashtable_EN ["enterpasswprd"] = "Please enter room password";
		hashtable_EN ["wrongpassword"] = "Wrong password";
		hashtable_EN ["ok"] = "Ok";
		hashtable_EN ["roomfull"] = "The room is full";
		hashtable_EN ["roomPlaying"] = "You can't enter this room now";
		hashtable_EN ["pause"] = "Pause";
		hashtable_EN ["menu"] = "Menu";
		hashtable_EN ["resume"] = "Resume";
		hashtable_EN ["join"] = "Join";
		hashtable_EN ["back"] = "Back";
		hashtable_EN ["startgame"] = "Start Game";
		hashtable_EN ["token"] = "Tokens";
		hashtable_EN ["others"] = "Others";
		hashtable_EN ["coins"] = "Coins";
		hashtable_EN ["logos"] = "Logos";
		hashtable_EN ["profile"] = "Profile";
		hashtable_EN ["profileImage"] = "Avater";

		// Purchase outcome messages, one key for each result a shop action can report.
		hashtable_EN ["youmustbuy"] = "You must buy this item from shop";
		hashtable_EN ["bought"] = "You bought The Item!";
		hashtable_EN ["alredyBought"] = "You already have this item!";
		hashtable_EN ["noMoney"] = "You don't have enough money !";

		hashtable_EN ["team"] = "Teams";
		hashtable_EN ["ai"] = "COM";
		hashtable_EN ["player"] = "Player";
		hashtable_EN ["won"] = "Congratulations";
		hashtable_EN ["lose"] = "Game Ended";

		// Maps to the same text as "lose", so both keys display "Game Ended".
		hashtable_EN ["youget"] = "Game Ended";

		hashtable_EN ["tutorial"] = "Tutorial";
		hashtable_EN ["tutorial1"] = "You need to get a six before your token is free from jail!";
		hashtable_EN ["tutorial2"] = "Click on the dice and then shish to move on";
		hashtable_EN ["tutorial3"] = "Your opponent tokens can’t attack your tokens as long as they are on the safe area";

		hashtable_EN ["freeforall"] = "Free For All";

		hashtable_EN ["next"] = "Next";
		hashtable_EN ["restore"] = "Restore";
		hashtable_EN ["enterusername"] = "Please enter username";
		hashtable_EN ["leaderboard"] = "Leaderboard";
		// The coin amount is joined in while the table is built, so the text shows whatever
		// PlayerInfo.MainGold_DaileyLogin holds at this call, and a later change appears on the
		// next lookup.
		hashtable_EN ["reward"] = "Daily reward "+PlayerInfo.MainGold_DaileyLogin+" coins";
		hashtable_EN ["dis"] = "Game disconnected";
		hashtable_EN ["express"] = "Express Game";
		hashtable_EN ["soon"] = "Coming Soon";


		// Keeps a trailing space, so any text joined after it stays separated.
		hashtable_EN ["_player_turn"] = "Player Turn : ";


		hashtable_EN ["__teamA"] = "Team A";
		hashtable_EN ["__teamB"] = "Team B";


		// HelpFriendA to HelpFriendD each carry one fixed colour pairing, and which pairing is
		// shown depends only on the key letter the caller picks.
		hashtable_EN ["HelpFriend"] = "Help Your friend To reach the end!";
		hashtable_EN ["HelpFriendA"] = "Blue can Help Red Starting Next Turn!!";
		hashtable_EN ["HelpFriendB"] = "Green can Help Yellow Starting Next Turn!!";
		hashtable_EN ["HelpFriendC"] = "Red can Help Blue Starting Next Turn!!";
		hashtable_EN ["HelpFriendD"] = "Yellow can Help Green Starting Next Turn!!";



		// _Small_Board further down returns the same text as this key, but the two keys are
		// independent, so editing one leaves the other unchanged.
		hashtable_EN ["_board_small"] = "Small Board";
		hashtable_EN ["_board_large"] = "Large Board";
		hashtable_EN ["_tweet_for_reward"] = "Tweet For Reward";
		hashtable_EN ["_reward_recieved"] = "Reward Recieved";

		hashtable_EN ["__version"] = "This Version";
		hashtable_EN ["__version_all"] = "All Versions";

		// Ends with a space, so a page number joined after it reads "Page Number 3".
		hashtable_EN ["pgNumber"] = "Page Number ";
		hashtable_EN ["_NextPage"] = "Next";
		hashtable_EN ["_PreviousPage"] = "Previous";
		hashtable_EN ["_CloseAds"] = "Close Ads";
		hashtable_EN ["_Contact_Us"] = "Contact Us";
		hashtable_EN ["_Big_Board"] = "Big Board";
		hashtable_EN ["_Small_Board"] = "Small Board";
		hashtable_EN ["ChangeClient"] = "Changing Host";
		hashtable_EN ["CantFindRoom"] = "Can not find the room";
		hashtable_EN ["__SendFriendRequest"] = "Friend Request Sent";
		hashtable_EN ["__PlayersConnected"] = "Online";
		hashtable_EN ["__friends"] = "Friends";
		hashtable_EN ["__friendRequest"] = "Is sendinging you a friend request";
		hashtable_EN ["__ActiveChat"] = "Chat";
		hashtable_EN ["__ActiveChat_Allow"] = "Allow";
		hashtable_EN ["__gameRules"] = "Rules";

		// The \n escapes split this text over three displayed lines.
		hashtable_EN ["___Hint"] = "Hint:\n Online Issues?\n Try re-installing the game to the new version";
		hashtable_EN ["___Ramadan"] = "Ramadan Kareem ^^";
		// Uses the same PlayerInfo.MainGold_GoldGeneral amount that ADSManager credits for a
		// rewarded video, so the popup text and the credited coins agree.
		hashtable_EN ["Videoreward"] = "Video reward "+PlayerInfo.MainGold_GoldGeneral+" coins";



		hashtable_EN ["_specialgame_classic"] = "Classic";
		hashtable_EN ["_specialgame_randomBox"] = "Random Box";

		// UsedItemA to UsedItemD announce an item in play, and itemexplanation_A to
		// itemexplanation_D describe the same four items in the same letter order.
		hashtable_EN ["_specialgame_UsedItemA"] = "Random Attacks Activated";
		hashtable_EN ["_specialgame_UsedItemB"] = "Next Player will be forced to get number 1 on both nerds";
		hashtable_EN ["_specialgame_UsedItemC"] = "Current Player will have Double Speed";
		hashtable_EN ["_specialgame_UsedItemD"] = "Current Player is releasing one of his tokens";



		hashtable_EN ["itemexplanation_A"] = "Attack random areas in the board to reset tokens back in prison";
		hashtable_EN ["itemexplanation_B"] = "Force Next Player nerds to have values of 1 and 1 respectively";
		hashtable_EN ["itemexplanation_C"] = "Force both of your nerds to have double speed for the current turn";
		hashtable_EN ["itemexplanation_D"] = "Allow you to free one of your prisoned tokens";


		hashtable_EN ["__Attack__"] = "Attack";
		hashtable_EN ["__Escape__"] = "Escape";


		hashtable_EN ["_youGotAReward_"] = "You Got A Magic Item";
		hashtable_EN ["__NumberOfItems_InBag"] = "Number of Attack Items you own";
		hashtable_EN ["__Purchase_Attack_Items"] = "Purchase Attack Items";

		hashtable_EN ["CreateChatRoom"] = "Chat Room";
		hashtable_EN ["__chatroom__OnlyForChat"] = "This Room is only for Chat";
		hashtable_EN ["__chatroom__AvailablePlayer"] = "Available Players";

		hashtable_EN ["checkNetAvailable"] = "Make Sure you have access to Internet";
		hashtable_EN ["Loading_Ads"] = "Loading";


		hashtable_EN ["_choose_language"] = "Choose A language";
		// The language names are given in English in this table.
		hashtable_EN ["_choose_language_select"] = "English";
		hashtable_EN ["_choose_language_select_ar"] = "Arabic";

		hashtable_EN ["_choose_Login_method"] = "Choose Your Login Method"; 
		hashtable_EN ["_choose_login_facebook"] = "Facebook";
		hashtable_EN ["_choose_login_guest"] = "Guest";
		// The \n breaks make this a three-line message.
		hashtable_EN ["_choose_Login_method_tryface"] = "Recieve Rewards \nAnd Challenge your friends to\nsee who is the best!"; 
		hashtable_EN ["_choose_Login_method_tryGuest"] = "Not sure? Play As a guest!"; 


		hashtable_EN ["_googleplay_LeaderBoard"] = "LeaderBoard";
		hashtable_EN["_googleplay_RateUs"] = "Rate Us";
		hashtable_EN["_googleplay_Achievments"] = "Achievments";
		hashtable_EN["_googleplay_SignOut"] = "Sign Out";
		hashtable_EN["_googleplay_SignIn"] = "Sign In";

		hashtable_EN["_facebookPanel_Login"] = "Log In";
		hashtable_EN["_facebookPanel_LogOut"] = "Log Out";
		hashtable_EN["_googleplay_Share"] = "Share";
		hashtable_EN["_googleplay_GameRequest"] = "Game Request";
		hashtable_EN["_googleplay_Invite"] = "Invite";
		hashtable_EN["_googleplay_GetRequest"] = "Get Request";
		hashtable_EN["_googleplay_fRIENDS"] = "Friends";

	
		hashtable_EN["_minigame_rolltext"] = "Roll Dice Mini game to win gold";
		hashtable_EN["_minigame_play"] = "Play";
		hashtable_EN["_minigame_prizes"] = "Prizes";

	


		hashtable_EN["_luckyDice_text"] = "Lucky Dice";
		hashtable_EN["_luckychest_text"] = "Magic Chest";
		hashtable_EN["_luckychest_Chesttext"] = "Dailey Chest filled with random number of coins";
		hashtable_EN["_luckychest_Chesttext1"] = "Free Magic Box In";
		hashtable_EN["_luckychest_BuyMagicBoxes"] = "Buy Magic Boxes";
		hashtable_EN["_luckychest_BuyMagicShop"] = "Shop";
		hashtable_EN["_facebooklist_friends"] = "Friends";
		hashtable_EN["_facebooklist_friends_Game"] = "Facebook Friends";
		hashtable_EN["_facebooklist_friends_friends"] = "Game Friends";




		hashtable_EN["_vip_state_normal"] = "Normal Player";
		hashtable_EN["_vip_state_vip"] = "VIP Player";
		// _Details_1 and _Details_2 are each a single string of six labels separated by newlines,
		// so each one displays as a column.
		hashtable_EN["_Details_1"] = "Level\n"+
		                        "Signature\n"+"Total Earning\n"+"Current Gold\n"+"Player ID\n"+"League";

		hashtable_EN["_Details_2"] = "Games Won\n"+"Win Rate\n"+"2 Players\n"+"4 players\n"+"Team Wins ID\n"+"Win streak";


		hashtable_EN["_profile_title"] = "Profile";
		hashtable_EN["_maingame_Titles_QP"] = "Quick Play";
		hashtable_EN["_maingame_Titles_2P"] = "2 Players";
		hashtable_EN["_maingame_Titles_4P"] = "4 Players";
		hashtable_EN["_maingame_Titles_PT"] = "Private Table";
		hashtable_EN["_maingame_Titles_OG"] = "Offline Game";
		hashtable_EN["_maingame_selectGameType"] = "Select Game Type";
		hashtable_EN["_maingame_classic"] = "Classic";
		hashtable_EN["_maingame_Master"] = "Master";
		hashtable_EN["_maingame_Quick"] = "Quick";
		hashtable_EN["_maingame_Comingsoon"] = "Coming Soon";
		hashtable_EN["_maingame_ChooseAmount"] = "Choose Amount";
		hashtable_EN["_maingame_HaveACode"] = "Have a Code?";
		hashtable_EN["_maingame_EnterAcode"] = "Enter the invite code";

		hashtable_EN["_maingame_Join"] = "Join";
		// Ends with ": ", so a code joined after it follows a space.
		hashtable_EN["_maingame_invfriendToJoin"] = "Invite Friend To Join A team via code : ";
		hashtable_EN["_maingame_PlayAsATeam"] = "Play As Team";
		hashtable_EN["_league_"] = "League";
		hashtable_EN["_note_friends"] = "Play The Game To Add Friends";


		hashtable_EN["_region_PlayerInfo_PlayerRank"] = "Player Rank";
		hashtable_EN["_region_PlayerInfo_Level"] = "Level";
		hashtable_EN["_region_PlayerInfo_VIPLevel"] = "VIP Level";
		hashtable_EN["_region_PlayerInfo_GamesWon"] = "Games Won";
		hashtable_EN["_region_PlayerInfo_GamesLost"] = "Games Lost";
		hashtable_EN["_region_PlayerInfo_Score"] = "Score";
		hashtable_EN["_region_PlayerInfo_Score_League"] = "League Scores";
		hashtable_EN["_region_PlayerInfo_UserName"] = "User Name";


		hashtable_EN["_facebook_cp_cp"] = "Facebook COntrol Panel";
		hashtable_EN ["_facebook_cp_statue1"] = "State";
		hashtable_EN ["_facebook_cp_statue2_on"] = "Connected";
		hashtable_EN ["_facebook_cp_statue2_off"] = "Not Connected";

		// Assigns the same key as two lines above with the same text. The indexer overwrites it,
		// so the value does not change and no exception is raised.
		hashtable_EN ["_facebook_cp_statue2_off"] = "Not Connected";
		hashtable_EN ["_facebook_cp_LogButton_In"] = "Log In";
		hashtable_EN ["_facebook_cp_LogButton_Out"] = "Log Out";


		hashtable_EN ["_facebook_friendlist_notice_fbfriends"] = "Log in to find and challenge your friends!!!";


		hashtable_EN ["_daileychest_useChest"] = "Use Chest";

		hashtable_EN ["_daileychest_Claim"] = "Claim";


		hashtable_EN ["_dailey_DiceGame_tutorial"] = "Tutorial";


		hashtable_EN ["_special_LeagMode"] = "League";


		// Three literals joined into one string. The space before \n stays part of the text.
		hashtable_EN ["_vipstuff_purchaseinfo_"] = "Would you Like to "+ 
			"Increase Your VIP Level?"+
				" \n VIP Level Grants You : Exp + Gold Bonuces";
		// VIPManager.instance is read on every call, not only for this key, so a lookup of any
		// phrase made before that instance exists fails here. The number is joined straight onto
		// "Diamond" with no space: a price of 50 gives "50Diamond".
		hashtable_EN ["_vipstuff_purchaseinfo_diamondPrice"] = VIPManager.instance.Price_Diamond_VIPLevel+"Diamond";
		// Likewise reads PlayerInfo._instance.Diamond on every call. With 12 diamonds the text is
		// "You have : 12Diamonds".
		hashtable_EN ["_vipstuff_purchaseinfo_diamondBag"] = "You have : "+PlayerInfo._instance.Diamond+"Diamonds";
		hashtable_EN ["_vipstuff_purchaseinfo_Upgrade"] = "Upgrade";
		hashtable_EN ["_vipstuff_purchaseinfo_Decline"] = "Decline";
		hashtable_EN ["_vipstuff_purchaseinfo_IncreaseVIPLevel"] = "Increase VIP Level";
		hashtable_EN ["_vipstuff_purchaseinfo_VIPLev"] = "VIP Level";
		hashtable_EN ["_vipstuff_purchaseinfo_CanIncrease"] = "You Can't Upgrade The VIP Level at this momment";


		hashtable_EN ["_flaggs_choosecountry"] = "Please Choose Your Country";
		hashtable_EN ["_Country_"] = "Country Code";


		hashtable_EN ["_dailey_chest_note1"] = "Congratulations!!!";
		// note2 ends with a space and note3 begins with one, so a number joined between them reads
		// "You obtain : 5000 Gold!!!!!!".
		hashtable_EN ["_dailey_chest_note2"] = "You obtain : ";
		hashtable_EN ["_dailey_chest_note3"] = " Gold!!!!!!";



		// Same bracketing as the chest notes: note2 ends with a space and note3 starts with one,
		// so a number joined between them reads "You Obntain: 5000 Gold".
		hashtable_EN["_dailey_Mini_note2"] = "SUPER LUCK !!!! \n You Obntain: ";
		hashtable_EN["_dailey_Mini_note3"] = " Gold";
		// The double \n\n leaves a blank line between the two luck rules.
		hashtable_EN["_dailey_Mini_note4"]= "Super luck : You win the jackpt\n "+
									"if you get Three 6 nerds \n\n"+"Normal Luck : Obtin Money based on\n "+
										"the the final number Multiplied by 2500";



		// Each rank's point figure is fixed inside this text, so changing a threshold means
		// editing the string, because nothing here computes it.
		hashtable_EN["_leagure_rulesinfo"] = "Increase Your Ranking via League Matches \n\n"+
										" Bronze Rank : Obtain 3000 Points\n"+
										" Silver Rank: Obtain 3000 Points \n\n"+
											" Gold  Rank: Obtain 3000 Points \n"+
												"Platinum Rank: Obtain 3000 Points \n"+
												"Diamond Rank: Obtain 3000 Points \n\n"+
										"Rewards :\n"+
										"Exclusive Icons, Avatars and Logos For each rank";





		hashtable_EN ["_minigame_infooo1"] = "Throw the nerds , score higher numbers to score more gold";




		// _emoji_chat_1 to _emoji_chat_15 are numbered with no gaps, so a key built from any index
		// from 1 to 15 finds an entry.
		hashtable_EN["_emoji_chat_1"] = "Hi";
		hashtable_EN["_emoji_chat_2"] = "Play Faster";
		hashtable_EN["_emoji_chat_3"] = "I will eat you";
		hashtable_EN["_emoji_chat_4"] = "You are good";
		hashtable_EN["_emoji_chat_5"] = "Well Played";
		hashtable_EN["_emoji_chat_6"] = "Today is your day";
		hashtable_EN["_emoji_chat_7"] = "Hehe";
		hashtable_EN["_emoji_chat_8"] = "unlucky";
		hashtable_EN["_emoji_chat_9"] = "Thanks";
		hashtable_EN["_emoji_chat_10"] = "Yeah";
		hashtable_EN["_emoji_chat_11"] = "Wow";
		hashtable_EN["_emoji_chat_12"] = "good Game";
		hashtable_EN["_emoji_chat_13"] = "Aha";
		hashtable_EN["_emoji_chat_14"] = "Hello";
		hashtable_EN["_emoji_chat_15"] = "Nice Move";


		hashtable_EN["_game_ui_emoji"] = "Emoji";
		hashtable_EN["_game_ui_chat"] = "Chat";
		hashtable_EN["_game_ui_kickplayer"] = "Do you want really to remove this player from game?";

		hashtable_EN["_game_ui_saveGameBeforreQuit"] = "Game has been Saved. \nQuit The Game and return to main menu?";

		hashtable_EN ["_game_ui_LoadGame"] = "Load Game";

		hashtable_EN ["_game_ui_ludo"] = "Ludo";

		hashtable_EN ["_game_ui_Lookingforfriendroom"] = "Looking for friend's room";

		hashtable_EN ["_game_ui_failedtofindroom"] = "failed to find room";

		hashtable_EN ["_game_ui_News"] = "News";

		hashtable_EN ["_credits_"] = "Credits";


		hashtable_EN ["searchplayers_title"] = "Joined Room";
		hashtable_EN ["searchplayers_count"] = "Number of Players :    ";

		hashtable_EN ["_reward_videoTitle"] = "Watch Video";




		hashtable_EN ["_text_details_Friendvsfriend"] = "Play Againest A Friend";
		hashtable_EN ["_text_details_Table"] = "Play Againest your friends";




		hashtable_EN["_infopanel_freeforall"] = "Free For All";
		hashtable_EN["_infopanel_TeamUp"] = "Friend Vs Friend";
		hashtable_EN["_infopanel_Classic"] = "Classic";
		hashtable_EN["_infopanel_PlayerGameType"] = "Board Type";
		hashtable_EN["_infopanel_GameType"] = "Game Type";
		hashtable_EN["_Rewardpanel_det"] = "Rewards";
		hashtable_EN["_infopanel_det"] = "Info";
		// The yes/no labels and the title for the save-and-quit prompt are separate keys, each
		// looked up on its own.
		hashtable_EN["saveandquit_yes"] = "Yes";
		hashtable_EN["saveandquit_no"] = "No";
		hashtable_EN["saveandquit_title"] = "Save And Quit";

		hashtable_EN["extra_googlePlay"] = "Google Play";
		hashtable_EN["extra_LookForPlayers"] = "Looking for Players";
		hashtable_EN["ExtraMagicLudo"] = "Magic Ludo";
		hashtable_EN["extra_exp"] = "Exp Gained";
		hashtable_EN["extra_exp_Ok"] = "Ok";
		hashtable_EN["extra_exp_Ranking"] = "Ranking";
		hashtable_EN["extra_exp_Googlelogs"] = "Log Out/In";

		hashtable_EN["chat_benice"] = "Have Fun ^_^";
		hashtable_EN["chat_Send"] = "Send";
		hashtable_EN["chat_emoji"] = "Emoji";

		hashtable_EN["kick_kickPlayer"] = "Kick Player";

		hashtable_EN["friendsInfo"] = "Player Info";
		hashtable_EN["friendsAddFriend"] = "Add Friend";



		// The coin range is fixed text and is not derived from any game value.
		hashtable_EN["_chest_detailsss"] = "Each chest contains 7500~20000 gold coins";




		// The lookup runs only after every assignment, so a key's position in the list does not
		// affect whether it is found. The stored values are strings, so ToString returns the text
		// unchanged.
		return hashtable_EN [_phrase].ToString();
	}
}
