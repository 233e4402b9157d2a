/*
 * Maps fixed string keys to Arabic UI text for LanguageManager, which calls getTranslated when
 * currentLang is "AR". Each call creates a new Hashtable, fills in every entry, and returns the
 * one asked for. Entries built from live values, such as gold amounts, the VIP price and the
 * diamond count, therefore show those values as they are at the moment of the call. The four pairs
 * of static halves at the top are joined with "\n" into the item-explanation entries. Keys are
 * matched exactly, including case, by the Hashtable's default string comparison.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Every member is static, so callers use getTranslated on the type without needing a scene
/// instance.
/// </summary>
public class stringTable_AR : MonoBehaviour {


    #region _s_expA
    /// <summary>
    /// First and second halves of the explanation for item A. They are read only when
    /// itemexplanation_A is built, and that entry puts _2 before _1.
    /// </summary>
    static string _s_expA_1 = "ضرب عشوائي لارجاع قطع";
    static string _s_expA_2 = "اللاعبين الى الزنزانة";
    #endregion

    #region _s_expB
    /// <summary>
    /// Halves for item B, joined the same way into itemexplanation_B.
    /// </summary>
    static string _s_expB_1 = "اجعل اللاعب اللذي بعدك يلعب قطع";
    static string _s_expB_2 = "النرد بمقدار 1 و 1 لكل نرد";
    #endregion

    #region _s_expC
    /// <summary>
    /// Halves for item C, joined into itemexplanation_C.
    /// </summary>
    static string _s_expC_1 = "ضاعف سرعة النردين";
    static string _s_expC_2 = "خلال دورك الحالي";
    #endregion
    #region _s_expD
    /// <summary>
    /// Halves for item D, joined into itemexplanation_D.
    /// </summary>
    static string _s_expD_1 = "اخرج قطعة لعب عشوائية";
    static string _s_expD_2 = "واحدة من السجن";
    #endregion

   /// <summary>
   /// Shared static table that is replaced on every getTranslated call. Nothing stored in it
   /// carries over, because each call starts again from an empty table.
   /// </summary>
   static private System.Collections.Hashtable hashtable_AR;
    /// <summary>
    /// Precondition: _phrase must be one of the keys set below, spelled and cased exactly.
    /// Otherwise the indexer yields null and the final ToString throws a NullReferenceException. A
    /// null _phrase makes the Hashtable indexer throw an ArgumentNullException.
    /// </summary>
    public static string getTranslated(string _phrase)
    {
        hashtable_AR = new System.Collections.Hashtable();

        // Keys mix styles, such as "shop", "Connecting" and "_player_turn". Because comparison is
        // case-sensitive, "connecting" would not find the "Connecting" entry.
        hashtable_AR["shop"] = "المتجر";
        hashtable_AR["multiplayer"] = "لعب جماعي";
        hashtable_AR["singleplayer"] = "لاعب منفرد";
        hashtable_AR["settings"] = "اعدادات";
        hashtable_AR["sound"] = "الصوت";
        hashtable_AR["music"] = "الموسيقى";
        hashtable_AR["language"] = "اللغة";
        hashtable_AR["Connecting"] = "جاري الاتصال";
        hashtable_AR["createroom"] = "انشئ غرفة";
        hashtable_AR["roomname"] = "اسم الغرفة";
        hashtable_AR["password"] = "كلمة المرور";
        hashtable_AR["rooms"] = "الغرف";
        hashtable_AR["players"] = "لاعبين";
        hashtable_AR["name"] = "اسم";

        hashtable_AR["status"] = "الحالة";
        // Keys must be passed exactly as written here, including "enterpasswprd" and
        // "alredyBought".
        hashtable_AR["enterpasswprd"] = "الرجاء ادخال كلمة المرور";
        hashtable_AR["wrongpassword"] = "خطآ في كلمة المرور";
        hashtable_AR["ok"] = "تم";
        hashtable_AR["roomfull"] = "الغرفة ممتلئة";
        hashtable_AR["roomPlaying"] = "لا يمكنك دخول الغرفة";

        hashtable_AR["pause"] = "شاشة التوقف";
        hashtable_AR["menu"] = "الشاشة الرئيسية";
        hashtable_AR["resume"] = "استمرار";
        hashtable_AR["join"] = "دخول";
        hashtable_AR["back"] = "عودة";
        hashtable_AR["startgame"] = "ابدا اللعبة";


        // "coins" is assigned twice. The Hashtable indexer overwrites, so one entry remains
        // holding the second value, which is the same text.
        hashtable_AR["token"] = "شيش";
        hashtable_AR["others"] = "اخرى";
        hashtable_AR["coins"] = "نقود";
        hashtable_AR["logos"] = "شعارات";
        hashtable_AR["coins"] = "نقود";

        hashtable_AR["profile"] = "الملف الشخصي";
        hashtable_AR["profileImage"] = "الشخصية";
        hashtable_AR["youmustbuy"] = "يجب عليك شراء هذه السلعة من المتجر";
        hashtable_AR["bought"] = "لقد تم شراء";
        hashtable_AR["alredyBought"] = "انت تمتلك هذه السعلة";
        hashtable_AR["noMoney"] = "لا يوجد لديك نقود";

        hashtable_AR["team"] = "فريقين";
        hashtable_AR["ai"] = "كمبيوتر";
        hashtable_AR["player"] = "لاعب";

        // "won" and "lose" hold identical text, so both outcomes show the same message.
        hashtable_AR["won"] = "انتهت اللعبة";
        hashtable_AR["lose"] = "انتهت اللعبة";
        hashtable_AR["youget"] = "لقد حلصت";


        hashtable_AR["tutorial"] = "طريقة اللعب";
        // Values containing "\n" span several lines. LanguageManager.Translate reverses each
        // line's characters separately and keeps the line order, so spaces at the start of a line
        // end up at its end after reversal.
        hashtable_AR["tutorial1"] = " لرمي النرد و الحصول على 6 نقاط \n  لتتمكن من تحرير شيش من منطقة السجن تحتاج ";
        hashtable_AR["tutorial2"] = "انقر على النرد ومن ثم على شيش لتحريكها";
        hashtable_AR["tutorial3"] = " الى السجن طالما انه يقف على خانة الأمان\n  لن يتمكن منافسيك من ارسال الشيش الخاص بك";



        hashtable_AR["freeforall"] = "لاعبين منفردين";
        hashtable_AR["next"] = "التالي";
        hashtable_AR["restore"] = "اعادة";

        hashtable_AR["enterusername"] = "الرجاء ادخال اسمك";
        hashtable_AR["leaderboard"] = "المتصدرين";
        // The concatenation reads PlayerInfo.MainGold_DaileyLogin on every call, because the table
        // is rebuilt each time, so the amount shown follows the current value.
        hashtable_AR["reward"] = "مكافأة يومية " + PlayerInfo.MainGold_DaileyLogin + " قطعة نقدية";
        hashtable_AR["dis"] = "انقطع الاتصال";
        hashtable_AR["express"] = "لعبة اكسبرس";
        hashtable_AR["soon"] = "قربيا";

        // Leading underscores make separate keys, so "_player_turn", "player" and "players" are
        // three distinct entries.
        hashtable_AR["_player_turn"] = "دور اللاعب";
        hashtable_AR["__teamA"] = "الفريق الاول";
        hashtable_AR["__teamB"] = "الفريق الثاني";

        hashtable_AR["HelpFriend"] = "ساعد صديقك للوصول الى النهاية";
        hashtable_AR["HelpFriendA"] = "لازرق سيساعد الاحمر للوصول الى النهاية";
        hashtable_AR["HelpFriendB"] = "الاخضر سيساعد الاصفر للوصول الى النهاية";
        hashtable_AR["HelpFriendC"] = "الاحمر سيساعد الازرق للوصول الى النهاية";
        hashtable_AR["HelpFriendD"] = "الاصفر سيساعد الاخضر للوصول الى النهاية";

        // "_board_large"/"_board_small" and "_Big_Board"/"_Small_Board" are separate keys holding
        // the same texts.
        hashtable_AR["_board_large"]  = "اللوحة الكبيرة";
        hashtable_AR["_board_small"]  = "اللوحة الصغيرة";
        hashtable_AR["_tweet_for_reward"] = "غرد عن اللعبة";
        hashtable_AR["_reward_recieved"] = "حصلت على المكافأة";

        hashtable_AR["__version"] = "هذه النسخة";
        hashtable_AR["__version_all"] = "جميع النسخ";
        hashtable_AR["pgNumber"] = " رقم الصفحة ";
        // "next" and "_NextPage" hold the same text under different keys.
        hashtable_AR["_NextPage"] = "التالي";
        hashtable_AR["_PreviousPage"] = "السابق";
        hashtable_AR["_CloseAds"] = "أغلق الاعلان";
		hashtable_AR["_Contact_Us"] = "اتضل بنا";
		hashtable_AR["_Big_Board"] = "اللوحة الكبيرة";
		hashtable_AR["_Small_Board"] = "اللوحة الصغيرة";


	
		hashtable_AR["ChangeClient"] = "جاري تغيير المضيف";


		hashtable_AR["CantFindRoom"] = "لا يمكن العثور على الغرفة";		
		hashtable_AR["__SendFriendRequest"] = "تم اضافة صديق جديد";		

		hashtable_AR["__PlayersConnected"] = "متصل";
		hashtable_AR["__friends"] = "الأصدقاء";
		hashtable_AR["__friendRequest"] = "يطلب منك الصداقة";
		hashtable_AR["__ActiveChat"] = "المحادثات";
		hashtable_AR["__ActiveChat_Allow"] = "سماح";
		hashtable_AR["__gameRules"] = "القوانين";
		// Three lines separated by "\n"; as with the tutorial entries, reversal works on each
		// line.
		hashtable_AR["___Hint"] = "اللعبة مرة اخرى \n  مسح وتحميل \n لمشاكل الاونلاين يرجى";


		hashtable_AR["___Ramadan"] = " ^^ رمضان كريم";
		// Like "reward", this is built from a live PlayerInfo value, here MainGold_GoldGeneral, at
		// each lookup.
		hashtable_AR["Videoreward"] = "مكافأة الفيديو " + PlayerInfo.MainGold_GoldGeneral + " قطعة نقدية";


        #region Game Type_

        // "_specialgame_classic", "_maingame_classic" and "_infopanel_Classic" are three distinct
        // keys; both case and prefix count in the match.
        hashtable_AR["_specialgame_classic"] = "التفليدية";
        hashtable_AR["_specialgame_randomBox"] = "المربع السحري";
        hashtable_AR["_specialgame_UsedItemA"] = "ضربات عشوائية";
        hashtable_AR["_specialgame_UsedItemB"] = "اللاعب الثادم سيحصل على اضعف نرد";
        hashtable_AR["_specialgame_UsedItemC"] = "اللاعب الحالي سيحصل على سرعة اضافية";
        hashtable_AR["_specialgame_UsedItemD"] = "اللاعب الحالي سيخرج قطعة من السجن";
        #endregion

        #region Special_Game_Attack_Items_Explanations
        // Each explanation is the _2 half, then "\n", then the _1 half. Because "\n" separates
        // them, Translate's per-line reversal treats the halves as two lines, reverses each one
        // separately and keeps _2 above _1.
        hashtable_AR["itemexplanation_A"] = _s_expA_2 + "\n" + _s_expA_1;
        hashtable_AR["itemexplanation_B"] = _s_expB_2 + "\n" + _s_expB_1;
        hashtable_AR["itemexplanation_C"] = _s_expC_2 + "\n" + _s_expC_1;
        hashtable_AR["itemexplanation_D"] = _s_expD_2 + "\n" + _s_expD_1;
        #endregion

        hashtable_AR["__Attack__"] = "هجوم";
        hashtable_AR["__Escape__"] = "هروب";
        hashtable_AR["_youGotAReward_"] = "حصلت على ضربة اضافية";
        hashtable_AR["__NumberOfItems_InBag"] = "عدد الادوات القتالية التي تمتلكها";
        hashtable_AR["__Purchase_Attack_Items"] = "شراء ادوات ثتالية";

		hashtable_AR["CreateChatRoom"] = "غرفة محادثة";

        hashtable_AR["__chatroom__OnlyForChat"] = "غرفة دردشة فقط";
        hashtable_AR["__chatroom__AvailablePlayer"] = "المتواجدون";

        hashtable_AR["checkNetAvailable"] = "تاكد من وجود انترنت";
        hashtable_AR["Loading_Ads"] = "الرجاء الانتظار";

        #region UI_start_scene_language
        hashtable_AR["_choose_language"] = "اختر اللغة";
        // _choose_language_select and _choose_language_select_ar hold the same text.
        hashtable_AR["_choose_language_select"] = "العربية";
        hashtable_AR["_choose_language_select_ar"] = "العربية";


        hashtable_AR["_choose_Login_method"] = "اختر طريقة الدخول";
        hashtable_AR["_choose_login_facebook"] = "فيس بوك";
        hashtable_AR["_choose_login_guest"] = "ضيف";
        hashtable_AR["_choose_Login_method_tryface"] = " سجل في فيس بوك واحصل على مكافات وتحدى اصدقاءك  لمعرفة من الاقوى ";
        hashtable_AR["_choose_Login_method_tryGuest"] = "غير متاكد؟ العب كضيف لتجربة اللعبة!";

        #endregion


        #region UI_google_play
        // "_googleplay_LeaderBoard" and "leaderboard" hold the same text, as do several other
        // pairs across regions. Each key must still be looked up by its own name.
        hashtable_AR["_googleplay_LeaderBoard"] = "المتصدرين";
        hashtable_AR["_googleplay_RateUs"] = "قيمنا";
        hashtable_AR["_googleplay_Achievments"] = "الإنجازات";
        hashtable_AR["_googleplay_SignOut"] = "خروج";
        hashtable_AR["_googleplay_SignIn"] = "دخول";
        hashtable_AR["_facebookPanel_Login"] = "تسجيل دخول";
        hashtable_AR["_facebookPanel_LogOut"] = "تسجيل خروج";
        hashtable_AR["_googleplay_Share"] = "مشاركة";
        hashtable_AR["_googleplay_GameRequest"] = "طلب لعبة";
        hashtable_AR["_googleplay_Invite"] = "دعوة";
        hashtable_AR["_googleplay_GetRequest"] = "طلب دعوة";
        hashtable_AR["_googleplay_fRIENDS"] = "الاصدقاء";
        #endregion

        #region UI_minigame
        hashtable_AR["_minigame_rolltext"] = "ارمي النرد لتكسب الذهب";
        hashtable_AR["_minigame_play"] = "العب";
        hashtable_AR["_minigame_prizes"] = "الجوائز";
        #endregion

        #region UI_Magic_Chest Region
        hashtable_AR["_luckychest_text"] = "الكنزر السحري";
        hashtable_AR["_luckychest_Chesttext"] = "كنز يومي مليء بالذهب";
        hashtable_AR["_luckychest_Chesttext1"] = "كنزي مجاني خلال";
        hashtable_AR["_luckychest_BuyMagicBoxes"] = "شراء كنوز سحرية";
        hashtable_AR["_luckychest_BuyMagicShop"] = "المتجر";
        #endregion

        #region UI_Dice_Of_Luck
        hashtable_AR["_luckyDice_text"] = "نرد الحظ";
        #endregion
        #region UI_facebook_friendlist
        hashtable_AR["_facebooklist_friends"] = "الأصدفاء";
        hashtable_AR["_facebooklist_friends_Game"] = "اصدقاء اللعبة";
        hashtable_AR["_facebooklist_friends_friends"] = "اصدقاء الفيس بوك";
        #endregion


        #region UI_vip_statue
        hashtable_AR["_vip_state_normal"] = "لاعب عادي";
        hashtable_AR["_vip_state_vip"] = "شخصية مهمة";
        #endregion

       #region UI_Profile
        // These two values hold English labels separated by "\n", even in this table. Fetched
        // through Translate, they are still reversed line by line, because reversal depends only
        // on currentLang. GetNMormalizedText returns them unchanged.
        hashtable_AR["_Details_1"] = "Level\nSignature\nTotal Earning\nCurrent Gold\nPlayer ID\nLeague";
        hashtable_AR["_Details_2"] = "Games Won\nWin Rate\n2 Players\n4 players\nTeam Wins ID\nWin streak";
        hashtable_AR["_profile_title"] = "الملف الشخصي";
      #endregion

        #region UI_Upper_Letters_Main_Game
        hashtable_AR["_maingame_Titles_QP"] = "اللعب السريع";
        hashtable_AR["_maingame_Titles_2P"] = "لعب ثنائي";
        hashtable_AR["_maingame_Titles_4P"] = "لعب رباعي";
        hashtable_AR["_maingame_Titles_PT"] = "طاولة خاصة";
        hashtable_AR["_maingame_Titles_OG"] = "اللعب ضد كمبيوتر";
        #endregion

        #region Main_Game_Region
        hashtable_AR["_maingame_selectGameType"] = "اختر نوع اللعبة";
        hashtable_AR["_maingame_classic"] = "تقليدي";
        hashtable_AR["_maingame_Master"] = "نخبة";
        hashtable_AR["_maingame_Quick"] = "سريع";
        hashtable_AR["_maingame_Comingsoon"] = "ثادم قريبا";
        hashtable_AR["_maingame_ChooseAmount"] = "اختر المقدار";
        hashtable_AR["_maingame_HaveACode"] = "هل تملك رقم دعوة؟";
        hashtable_AR["_maingame_EnterAcode"] = "ادخل رقم الدعوة";
        hashtable_AR["_maingame_Join"] = "انضم";
        hashtable_AR["_maingame_invfriendToJoin"] = " ارسل رقم دعوة الى صديقك ";
        hashtable_AR["_maingame_PlayAsATeam"] = "العب كفريق";
        

        #endregion

        #region League_Mode_Region
        hashtable_AR["_league_"] = "الدوري";



        #endregion

        #region Friend_Map
        hashtable_AR["_note_friends"] = "العب اللعبة لتضيف اصدقاء ";
        #endregion


        #region PlayerInfo_Region
        hashtable_AR["_region_PlayerInfo_PlayerRank"] = "رتبة اللاعب";
        hashtable_AR["_region_PlayerInfo_Level"] = "المستوى";
        hashtable_AR["_region_PlayerInfo_VIPLevel"] = "مستوى كبار الشخصيات";
        hashtable_AR["_region_PlayerInfo_GamesWon"] = "الانتصارات";
        hashtable_AR["_region_PlayerInfo_GamesLost"] = "الهزائم";
        hashtable_AR["_region_PlayerInfo_Score"] = "النقاط";
        hashtable_AR["_region_PlayerInfo_Score_League"] = "نقاط الدوري";
        hashtable_AR["_region_PlayerInfo_UserName"] = "اسم العضو";
        #endregion


        #region Facebook_Stuff
        hashtable_AR["_facebook_cp_cp"] = "لوحة تحكم فيس بوك";
        hashtable_AR["_facebook_cp_statue1"] = "الحالة";
        hashtable_AR["_facebook_cp_statue2_on"] = "متصل";
        hashtable_AR["_facebook_cp_statue2_off"] = "غير متصل";
        hashtable_AR["_facebook_cp_LogButton_In"] = "تسجيل دخول";
        hashtable_AR["_facebook_cp_LogButton_Out"] = "تسجيل خروج";
        hashtable_AR["_facebook_friendlist_notice_fbfriends"] = "استخدم فيس بوك للبحث عن اصدقاءك";

        #endregion


        #region Dailey_Chest
        hashtable_AR["_daileychest_useChest"] = "افتح صندوقا";
        hashtable_AR["_daileychest_Claim"] = "استلام";
        #endregion

        #region Dailey_Dice_Game_language_Region
        hashtable_AR["_dailey_DiceGame_tutorial"] = "تعليمات";
        #endregion

        #region Speical_LeagMode_Region
        hashtable_AR["_special_LeagMode"] = "دوري";
        hashtable_AR["_vipstuff_purchaseinfo_"] = "هل تود زيادة مستوى كمبار الشخصيات خاصتك؟ \n زيادة مستوى كبار الشخصيات \n يزيد من نقاط الخبرة المكتسبة والذهب ";
        // These two lines read VIPManager.instance and PlayerInfo._instance on every call, so
        // every lookup evaluates them whatever its key. The price and diamond count shown are the
        // values at that moment, converted with ToString.
        hashtable_AR["_vipstuff_purchaseinfo_diamondPrice"] = VIPManager.instance.Price_Diamond_VIPLevel.ToString() + "كرستالة";
        hashtable_AR["_vipstuff_purchaseinfo_diamondBag"] = "لديك : " + PlayerInfo._instance.Diamond.ToString() + "كرستالة";
        hashtable_AR["_vipstuff_purchaseinfo_Upgrade"] = "تطوير";
        hashtable_AR["_vipstuff_purchaseinfo_Decline"] = "رفض";
        hashtable_AR["_vipstuff_purchaseinfo_IncreaseVIPLevel"] = "زيادة مستوى كبار الشخصيات";
        hashtable_AR["_vipstuff_purchaseinfo_VIPLev"] = "مستوى كبار الشخصيات";
        hashtable_AR["_vipstuff_purchaseinfo_CanIncrease"] = "لا يمكنك تطوير مستوى كبار الشخصيات حاليا";

        #endregion


        #region Country_Region
        hashtable_AR["_flaggs_choosecountry"] = "فضلا اختر دولتك";
        hashtable_AR["_Country_"] = "رمز الدولة";
        #endregion

        #region daileychest_crystall_upgrade_region
        hashtable_AR["_dailey_chest_note1"] = "مبروك!!!";
        hashtable_AR["_dailey_chest_note2"] = "حصلت على : ";
        hashtable_AR["_dailey_chest_note3"] = " ذهب!!!!!!";

        #endregion

        #region dailey_mini_region
        hashtable_AR["_dailey_Mini_note2"] = "حظ جميل! حصلت على مكافاة ممكنة !!!!";
        hashtable_AR["_dailey_Mini_note3"] = " ذهب";
        // Splitting on a "\n\n" pair yields an empty part, which reverses to empty, so the blank
        // line survives Translate.
        hashtable_AR["_dailey_Mini_note4"] = "حظ جميل : احصل على الرقم ستة\n  ثلاث مرات \n\nحظ عادي: اخصل على ذهب\n اكثر عند حصولك على ارقام اعلى!";

        #endregion

        #region league_mode_region
        // Long multi-line text. Each "\n" segment is reversed separately, and "\n\n" keeps its
        // blank line the same way.
        hashtable_AR["_leagure_rulesinfo"]  = "تحدى العالم في دوي اللودو \n\n الرتبة البرونزية : احصل على 3000 نقطة في الدوري\n الرتبة الفضية : احصل على 3000 نقطة في الدوري \n\n الرتبة الذهبية : احصل على 3000 نقطة في الدوري\n الرتبة البلاتبنيوم : احصل على 3000 نقطة في الدوري\n الرتبة الكرستالية : احصل على 3000 نقطة في الدوري\n\n المكافاءات :\n رموز وشعارات لكل مخصصة لكل رتبة";

        #endregion

        #region mini_dice_game
        hashtable_AR["_minigame_infooo1"] = "ارمي النرود للحصول على اعلى كلما احرزت ارقاما اعلى";
        #endregion

        #region emoji_chat_region
        // Numbered keys run from _emoji_chat_1 to _emoji_chat_15. A caller building the key from a
        // number must stay inside that range, or the lookup throws.
        hashtable_AR["_emoji_chat_1"] = "اهلا";
        hashtable_AR["_emoji_chat_2"] = "العب بسرعة";
        hashtable_AR["_emoji_chat_3"] = "راح اكلك";
        hashtable_AR["_emoji_chat_4"] = "لعييب";
        hashtable_AR["_emoji_chat_5"] = "روعة";
        hashtable_AR["_emoji_chat_6"] = "اليوم يومك";
        hashtable_AR["_emoji_chat_7"] = "هاها";
        hashtable_AR["_emoji_chat_8"] = "مافي حظ";
        hashtable_AR["_emoji_chat_9"] = "شكرا";
        hashtable_AR["_emoji_chat_10"] = "نعم";
        hashtable_AR["_emoji_chat_11"] = "يا للهول";
        hashtable_AR["_emoji_chat_12"] = "لعبة حيدة";
        hashtable_AR["_emoji_chat_13"] = "اها";
        hashtable_AR["_emoji_chat_14"] = "مرحبا";
        hashtable_AR["_emoji_chat_15"] = "حركة جيدة";

        #endregion


        #region GameUI_language_region
        hashtable_AR["_game_ui_emoji"] = "ابتسامات";
        hashtable_AR["_game_ui_chat"] = "دردشة";
        hashtable_AR["_game_ui_kickplayer"] = "هل تريد فعلا طرد اللاعب؟";
        hashtable_AR["_game_ui_saveGameBeforreQuit"] = "تم حفظ اللعبة. هل تود الخروج الى القائمة الرئيسية؟";
        hashtable_AR["_game_ui_LoadGame"] = "متابعة";

        hashtable_AR["_game_ui_ludo"] = "لودو";
        hashtable_AR["_game_ui_Lookingforfriendroom"] = "جاري البحث عن الغرفة";
        hashtable_AR["_game_ui_failedtofindroom"] = "لم يتم العثور على الغرفة";
        hashtable_AR["_game_ui_News"] = "الاخبار";
        hashtable_AR["_credits_"] = "شكرا";
        #endregion

        #region serchplayers_region
        hashtable_AR["searchplayers_title"] = "العثور على غرفة";
        // The trailing spaces belong to the value; Translate's per-line reversal moves them to the
        // front of the line.
        hashtable_AR["searchplayers_count"] = "اللاعبين     ";
        #endregion

        #region Reward_ad_titile

        hashtable_AR["_reward_videoTitle"] = "مشاهدة فيديو";
        #endregion

        #region friend_vs_friend_language
        hashtable_AR["_text_details_Friendvsfriend"] = "العب ضد صديق";
        hashtable_AR["_text_details_Table"] = "العب ضد اصدقاءك";

        #endregion

        #region InfoPanel
        hashtable_AR["_infopanel_freeforall"] = "ضد الجميع";
        hashtable_AR["_infopanel_TeamUp"] = "فريقان";
        hashtable_AR["_infopanel_Classic"] = "تقليدي";
        // The three _infopanel keys above are set a second time with the same text. The second
        // assignment overwrites the first, leaving one entry each.
        hashtable_AR["_infopanel_freeforall"] = "ضد الجميع";
        hashtable_AR["_infopanel_TeamUp"] = "فريقان";
        hashtable_AR["_infopanel_Classic"] = "تقليدي";
        hashtable_AR["_infopanel_PlayerGameType"] = "نوعية القتال";
        hashtable_AR["_infopanel_GameType"] = "نمط اللعب";
        hashtable_AR["_Rewardpanel_det"] = "مكافاءات";
        hashtable_AR["_infopanel_det"] = "معلومات";
        #endregion

         hashtable_AR["saveandquit_yes"] = "نعم";
         hashtable_AR["saveandquit_no"] = "لا";
         hashtable_AR["saveandquit_title"] = "حفظ اللعبة والخروج";
         hashtable_AR["extra_googlePlay"] = "جوجل بلاي";
         hashtable_AR["extra_LookForPlayers"] = "البحث عن لاعبين";
         hashtable_AR["ExtraMagicLudo"] = "اللودو السحري";
         hashtable_AR["extra_exp"] = "نقاط خبرة";
         hashtable_AR["extra_exp_Ok"] = "موافقة";
         hashtable_AR["extra_exp_Ranking"] = "الترتيب";
         hashtable_AR["extra_exp_Googlelogs"] = "دخول او خروج";
         hashtable_AR["chat_benice"] = "شات";
         hashtable_AR["chat_Send"] = "ارسل";
         hashtable_AR["chat_emoji"] = "ابتسامات";
         hashtable_AR["kick_kickPlayer"] = "طرد اللاعب";
         hashtable_AR["friendsInfo"] = "معلومات";
         hashtable_AR["friendsAddFriend"] = "اضافة صديق";
        // The amounts are literal text inside the string and do not follow any game value, unlike
        // "reward" and "Videoreward".
        hashtable_AR["_chest_detailsss"] = "كل صندوق يحتوي على 7500 الى 20000 نقدية";


        // The lookup happens only after every entry is set, so a key assigned twice returns its
        // last value. Calling ToString on the stored string returns that string.
        return hashtable_AR[_phrase].ToString();

    }
}
