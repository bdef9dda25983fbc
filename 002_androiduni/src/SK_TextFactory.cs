/// <summary>
/// Declares integer IDs for the game's displayed strings and registers an English text for each.
/// Each static field draws its ID from TextFactory.GetNextTextId when the class is statically
/// initialised. The AddText override, after running the base registrations, pairs every ID with its
/// string through LANGUAGE_EN. Screens pass these IDs instead of literal text; for example,
/// InAppScreen hands ID_TRANSACTION_ERROR to SK_Main.ShowMsgBox. All 67 IDs declared here are
/// registered exactly once in AddText, and each field's trailing note repeats the string it gets
/// there.
/// </summary>
[System.Serializable]
public class SK_TextFactory : TextFactory {
    /// <summary>
    /// Static field initialisers run once, in textual order, so GetNextTextId is called once per
    /// field from top to bottom; a new field placed here shifts the call position of every field
    /// after it.
    /// </summary>
    [System.NonSerialized] public static int ID_MAXED = TextFactory.GetNextTextId(); // "Maxed!"
    /// <summary>
    /// The trailing note is not read at run time; the displayed text is the one passed to AddText,
    /// so the two are edited together. The $@ on these four notes is only text inside a comment.
    /// </summary>
    [System.NonSerialized] public static int ID_ITEM_AIR_0 = TextFactory.GetNextTextId(); // $@"Santa's suit: Reduce air friction !"
    [System.NonSerialized] public static int ID_ITEM_MAIN_0 = TextFactory.GetNextTextId(); // $@"Jet Pack : Increase your speed !"
    [System.NonSerialized] public static int ID_ITEM_SIDE_0 = TextFactory.GetNextTextId(); // $@"Boost Speed: Increase your booster speed !"
    [System.NonSerialized] public static int ID_ITEM_LAUNCH_0 = TextFactory.GetNextTextId(); // $@"Canon: Bigger canon means bigger launch speed !"
    /// <summary>
    /// Each of these six entries is a single string holding both the upgrade name and its
    /// description, split by a colon.
    /// </summary>
    [System.NonSerialized] public static int ID_UPGRADE_FUEL_TANK = TextFactory.GetNextTextId(); // "Fuel Tank: More fuel, for longer flight !"
    [System.NonSerialized] public static int ID_UPGRADE_SIDE_TANK = TextFactory.GetNextTextId(); // "Boost Fuel Tank: Longer boost time !"
    [System.NonSerialized] public static int ID_UPGRADE_CASH_BONUS = TextFactory.GetNextTextId(); // "Cash Bonus : Increase income"
    [System.NonSerialized] public static int ID_UPGRADE_COIN_RATE = TextFactory.GetNextTextId(); // "Coin Spawn Rate : More coins in the sky !"
    [System.NonSerialized] public static int ID_UPGRADE_FUEL_RATE = TextFactory.GetNextTextId(); // "Fuel Tank Rate : More fuel tank will appear!"
    [System.NonSerialized] public static int ID_UPGRADE_ROCKET_RATE = TextFactory.GetNextTextId(); // "Rocket Boost Rate: More Rocket boost !"
    /// <summary>
    /// Its English entry is the word naming the language of this table.
    /// </summary>
    [System.NonSerialized] public static int ID_MSG = TextFactory.GetNextTextId(); // "English"
    /// <summary>
    /// Registers the same text as ID_AUTO_SPACE_1; the two are distinct IDs, so changing one string
    /// leaves the other as it is.
    /// </summary>
    [System.NonSerialized] public static int ID_CASH = TextFactory.GetNextTextId(); // "Space Cash : "
    [System.NonSerialized] public static int ID_COST = TextFactory.GetNextTextId(); // "Cost"
    [System.NonSerialized] public static int ID_POINTS = TextFactory.GetNextTextId(); // "My Points"
    /// <summary>
    /// The [x] marker is stored as literal text; nothing in this class replaces it, so any
    /// substitution is up to the code that reads the string.
    /// </summary>
    [System.NonSerialized] public static int ID_STARTING_POINTS = TextFactory.GetNextTextId(); // "Starting Points Bonus : [x]"
    /// <summary>
    /// The English text contains two spaces after the first question mark, kept as written in
    /// AddText.
    /// </summary>
    [System.NonSerialized] public static int ID_QUESTION_ERASE_ALL = TextFactory.GetNextTextId(); // "Are you sure you want to delete everything ?  You cannot undo this !"
    [System.NonSerialized] public static int ID_QUESTION_QUIT = TextFactory.GetNextTextId(); // "Are you sure you want to quit this game and go back to main menu ?"
    /// <summary>
    /// The IDs from here to ID_AUTO_ERASE_0 are registered at the end of AddText in this same
    /// order, each with a verbatim @ string.
    /// </summary>
    [System.NonSerialized] public static int ID_AUTO_YOU_0 = TextFactory.GetNextTextId(); // @"You have delivered gift to space TROOPERS ! Hurray !"
    [System.NonSerialized] public static int ID_AUTO_VICTORY_0 = TextFactory.GetNextTextId(); // @"Victory !"
    [System.NonSerialized] public static int ID_AUTO_MERRY_0 = TextFactory.GetNextTextId(); // @"Merry Christmas!"
    [System.NonSerialized] public static int ID_AUTO___0 = TextFactory.GetNextTextId(); // @"- Eldemex crew"
    [System.NonSerialized] public static int ID_AUTO_THE_0 = TextFactory.GetNextTextId(); // @"the alien war is raging on the moon"
    [System.NonSerialized] public static int ID_AUTO_CHRISTMAS_0 = TextFactory.GetNextTextId(); // @"christmas eve 2019 "
    [System.NonSerialized] public static int ID_AUTO_BANG_0 = TextFactory.GetNextTextId(); // @"bang zoom straight to the moon !!!"
    [System.NonSerialized] public static int ID_AUTO_OUR_0 = TextFactory.GetNextTextId(); // @"our boys deserve gifts !"
    [System.NonSerialized] public static int ID_AUTO_NEW_0 = TextFactory.GetNextTextId(); // @"New Highscore !"
    /// <summary>
    /// Differs from ID_AUTO_BUY__1, which registers Buy without the question mark and in mixed
    /// case.
    /// </summary>
    [System.NonSerialized] public static int ID_AUTO_BUY__0 = TextFactory.GetNextTextId(); // @"BUY?"
    [System.NonSerialized] public static int ID_AUTO_EQUIP__0 = TextFactory.GetNextTextId(); // @"Equip?"
    [System.NonSerialized] public static int ID_AUTO_UPGRADE_0 = TextFactory.GetNextTextId(); // @"Upgrade :"
    [System.NonSerialized] public static int ID_AUTO_SHOP_0 = TextFactory.GetNextTextId(); // @"Shop"
    /// <summary>
    /// ID_AUTO_GOOD_0 and ID_AUTO_GOOD_1 differ only in the case of the J, so pick the ID whose
    /// exact text a screen needs.
    /// </summary>
    [System.NonSerialized] public static int ID_AUTO_GOOD_0 = TextFactory.GetNextTextId(); // @"Good Job!"
    [System.NonSerialized] public static int ID_AUTO_GOOD_1 = TextFactory.GetNextTextId(); // @"Good job!"
    [System.NonSerialized] public static int ID_AUTO_HEIGHT_0 = TextFactory.GetNextTextId(); // @"Height : "
    [System.NonSerialized] public static int ID_AUTO_MY_0 = TextFactory.GetNextTextId(); // @"My Highscore : "
    /// <summary>
    /// ID_AUTO_SPACE_0 has no space after the colon and ID_AUTO_SPACE_1 has one; that trailing
    /// space is the only difference between them.
    /// </summary>
    [System.NonSerialized] public static int ID_AUTO_SPACE_0 = TextFactory.GetNextTextId(); // @"Space Cash :"
    [System.NonSerialized] public static int ID_AUTO_SPACE_1 = TextFactory.GetNextTextId(); // @"Space Cash : "
    [System.NonSerialized] public static int ID_AUTO_OPTIONS_0 = TextFactory.GetNextTextId(); // @"Options"
    [System.NonSerialized] public static int ID_AUTO_CHECK_0 = TextFactory.GetNextTextId(); // @"Check Point !!!"
    [System.NonSerialized] public static int ID_AUTO_PERFECT_0 = TextFactory.GetNextTextId(); // @"Perfect !!!"
    [System.NonSerialized] public static int ID_AUTO_BACK_0 = TextFactory.GetNextTextId(); // @"Back"
    [System.NonSerialized] public static int ID_AUTO_MAIN_0 = TextFactory.GetNextTextId(); // @"Main Menu"
    [System.NonSerialized] public static int ID_AUTO_OK_0 = TextFactory.GetNextTextId(); // @"Ok"
    [System.NonSerialized] public static int ID_AUTO_NEXT_0 = TextFactory.GetNextTextId(); // @"next"
    [System.NonSerialized] public static int ID_AUTO_NO_0 = TextFactory.GetNextTextId(); // @"No"
    [System.NonSerialized] public static int ID_AUTO_YES_0 = TextFactory.GetNextTextId(); // @"Yes"
    [System.NonSerialized] public static int ID_AUTO_RETRY_0 = TextFactory.GetNextTextId(); // @"Retry"
    [System.NonSerialized] public static int ID_AUTO_SA_0 = TextFactory.GetNextTextId(); // @"SA"
    [System.NonSerialized] public static int ID_AUTO_GAMES_0 = TextFactory.GetNextTextId(); // @"Games"
    [System.NonSerialized] public static int ID_AUTO_START_0 = TextFactory.GetNextTextId(); // @"Start"
    [System.NonSerialized] public static int ID_AUTO_MORE_0 = TextFactory.GetNextTextId(); // @"More Games"
    [System.NonSerialized] public static int ID_AUTO_ERASE_0 = TextFactory.GetNextTextId(); // @"Erase All"
    /// <summary>
    /// The three tutorial prompts are registered right after the promotional labels near the top of
    /// AddText, not in declaration order.
    /// </summary>
    [System.NonSerialized] public static int ID_AUTO_TUTO_TAP_POWER = TextFactory.GetNextTextId(); // "Tap when the power gauge is at max!"
    [System.NonSerialized] public static int ID_AUTO_TUTO_TILT_DEVICE = TextFactory.GetNextTextId(); // "Tilt device to move!"
    [System.NonSerialized] public static int ID_AUTO_TUTO_HOLD = TextFactory.GetNextTextId(); // "Press and hold\nto use boost !"
    [System.NonSerialized] public static int ID_AUTO_BUY__1 = TextFactory.GetNextTextId(); // "Buy"
    /// <summary>
    /// Labels from here to ID_AUTO_FOR_FREE are registered consecutively in AddText, in this same
    /// order.
    /// </summary>
    [System.NonSerialized] public static int ID_AUTO_NO_ADS = TextFactory.GetNextTextId(); // "+No Ads"
    [System.NonSerialized] public static int ID_AUTO_FREE = TextFactory.GetNextTextId(); // "FREE!"
    [System.NonSerialized] public static int ID_AUTO_LIKE_ON_FB = TextFactory.GetNextTextId(); // "LIKE ON FACEBOOK"
    [System.NonSerialized] public static int ID_AUTO_GET_MORE_NOW = TextFactory.GetNextTextId(); // "GET MORE MONEY!"
    [System.NonSerialized] public static int ID_AUTO_FREE_STUFF = TextFactory.GetNextTextId(); // "FREE STUFF!"
    [System.NonSerialized] public static int ID_AUTO_MORE_MONEY = TextFactory.GetNextTextId(); // "MORE MONEY!"
    [System.NonSerialized] public static int ID_AUTO_FOR_FREE = TextFactory.GetNextTextId(); // "FOR FREE!"
    [System.NonSerialized] public static int ID_AUTO_HIGHSCORE = TextFactory.GetNextTextId(); // "highscore"
    [System.NonSerialized] public static int ID_AUTO_LOADING = TextFactory.GetNextTextId(); // "Loading..."
    /// <summary>
    /// The two transaction messages are the first entries AddText registers after the base class;
    /// ID_TRANSACTION_ERROR is the one InAppScreen shows from onBuyCancel.
    /// </summary>
    [System.NonSerialized] public static int ID_TRANSACTION_SUCCESS = TextFactory.GetNextTextId(); // "Transaction Successful! Thanks !"
    [System.NonSerialized] public static int ID_TRANSACTION_ERROR = TextFactory.GetNextTextId(); // "Oops! Something went wrong, are you connected to Internet?"
    /// <summary>
    /// Runs base.AddText before adding this class's entries, so the base registrations happen
    /// first. The calls below are grouped differently from the declarations, starting with the
    /// transaction and promotional texts.
    /// </summary>
    protected override void AddText() {
        base.AddText();
        // Each call pairs one ID with its English string in LANGUAGE_EN. A new text needs both a
        // field above and a call here, or its ID gets no English entry from this class.
        LANGUAGE_EN.AddText(ID_TRANSACTION_SUCCESS, "Transaction Successful! Thanks !");
        LANGUAGE_EN.AddText(ID_TRANSACTION_ERROR, "Oops! Something went wrong, are you connected to Internet?");
        LANGUAGE_EN.AddText(ID_AUTO_LOADING, "Loading...");
        LANGUAGE_EN.AddText(ID_AUTO_BUY__1, "Buy");
        LANGUAGE_EN.AddText(ID_AUTO_NO_ADS, "+No Ads");
        LANGUAGE_EN.AddText(ID_AUTO_FREE, "FREE!");
        LANGUAGE_EN.AddText(ID_AUTO_LIKE_ON_FB, "LIKE ON FACEBOOK");
        LANGUAGE_EN.AddText(ID_AUTO_GET_MORE_NOW, "GET MORE MONEY!");
        LANGUAGE_EN.AddText(ID_AUTO_FREE_STUFF, "FREE STUFF!");
        LANGUAGE_EN.AddText(ID_AUTO_MORE_MONEY, "MORE MONEY!");
        LANGUAGE_EN.AddText(ID_AUTO_FOR_FREE, "FOR FREE!");
        LANGUAGE_EN.AddText(ID_AUTO_HIGHSCORE, "highscore");
        LANGUAGE_EN.AddText(ID_AUTO_TUTO_TAP_POWER, "Tap when the power gauge is at max!");
        LANGUAGE_EN.AddText(ID_AUTO_TUTO_TILT_DEVICE, "Tilt device to move!");
        // This is a regular literal, so \n becomes a line break and the prompt shows on two lines;
        // inside an @ verbatim literal like the ones below, it would stay as a backslash and an n.
        LANGUAGE_EN.AddText(ID_AUTO_TUTO_HOLD, "Press and hold\nto use boost !");
        // From here to ID_STARTING_POINTS the calls cover the first block of declarations, with
        // ID_STARTING_POINTS moved after the two questions.
        LANGUAGE_EN.AddText(ID_MAXED, "Maxed!");
        LANGUAGE_EN.AddText(ID_ITEM_AIR_0, "Santa's suit: Reduce air friction !");
        LANGUAGE_EN.AddText(ID_ITEM_MAIN_0, "Jet Pack : Increase your speed !");
        LANGUAGE_EN.AddText(ID_ITEM_SIDE_0, "Boost Speed: Increase your booster speed !");
        LANGUAGE_EN.AddText(ID_ITEM_LAUNCH_0, "Canon: Bigger canon means bigger launch speed !");
        LANGUAGE_EN.AddText(ID_UPGRADE_FUEL_TANK, "Fuel Tank: More fuel, for longer flight !");
        LANGUAGE_EN.AddText(ID_UPGRADE_SIDE_TANK, "Boost Fuel Tank: Longer boost time !");
        LANGUAGE_EN.AddText(ID_UPGRADE_CASH_BONUS, "Cash Bonus : Increase income");
        LANGUAGE_EN.AddText(ID_UPGRADE_COIN_RATE, "Coin Spawn Rate : More coins in the sky !");
        LANGUAGE_EN.AddText(ID_UPGRADE_FUEL_RATE, "Fuel Tank Rate : More fuel tank will appear!");
        LANGUAGE_EN.AddText(ID_UPGRADE_ROCKET_RATE, "Rocket Boost Rate: More Rocket boost !");
        LANGUAGE_EN.AddText(ID_MSG, "English");
        LANGUAGE_EN.AddText(ID_CASH, "Space Cash : ");
        LANGUAGE_EN.AddText(ID_COST, "Cost");
        LANGUAGE_EN.AddText(ID_POINTS, "My Points");
        LANGUAGE_EN.AddText(ID_QUESTION_ERASE_ALL, "Are you sure you want to delete everything ?  You cannot undo this !");
        LANGUAGE_EN.AddText(ID_QUESTION_QUIT, "Are you sure you want to quit this game and go back to main menu ?");
        LANGUAGE_EN.AddText(ID_STARTING_POINTS, "Starting Points Bonus : [x]");
        // Verbatim @ literals keep backslashes and line breaks as typed; none of the strings from
        // here on contains either, so they equal ordinary literals.
        LANGUAGE_EN.AddText(ID_AUTO_YOU_0, @"You have delivered gift to space TROOPERS ! Hurray !");
        LANGUAGE_EN.AddText(ID_AUTO_VICTORY_0, @"Victory !");
        LANGUAGE_EN.AddText(ID_AUTO_MERRY_0, @"Merry Christmas!");
        LANGUAGE_EN.AddText(ID_AUTO___0, @"- Eldemex crew");
        LANGUAGE_EN.AddText(ID_AUTO_THE_0, @"the alien war is raging on the moon");
        LANGUAGE_EN.AddText(ID_AUTO_CHRISTMAS_0, @"christmas eve 2019 ");
        LANGUAGE_EN.AddText(ID_AUTO_BANG_0, @"bang zoom straight to the moon !!!");
        LANGUAGE_EN.AddText(ID_AUTO_OUR_0, @"our boys deserve gifts !");
        LANGUAGE_EN.AddText(ID_AUTO_NEW_0, @"New Highscore !");
        LANGUAGE_EN.AddText(ID_AUTO_BUY__0, @"BUY?");
        LANGUAGE_EN.AddText(ID_AUTO_EQUIP__0, @"Equip?");
        LANGUAGE_EN.AddText(ID_AUTO_UPGRADE_0, @"Upgrade :");
        LANGUAGE_EN.AddText(ID_AUTO_SHOP_0, @"Shop");
        LANGUAGE_EN.AddText(ID_AUTO_GOOD_0, @"Good Job!");
        LANGUAGE_EN.AddText(ID_AUTO_GOOD_1, @"Good job!");
        LANGUAGE_EN.AddText(ID_AUTO_HEIGHT_0, @"Height : ");
        LANGUAGE_EN.AddText(ID_AUTO_MY_0, @"My Highscore : ");
        LANGUAGE_EN.AddText(ID_AUTO_SPACE_0, @"Space Cash :");
        LANGUAGE_EN.AddText(ID_AUTO_SPACE_1, @"Space Cash : ");
        LANGUAGE_EN.AddText(ID_AUTO_OPTIONS_0, @"Options");
        LANGUAGE_EN.AddText(ID_AUTO_CHECK_0, @"Check Point !!!");
        LANGUAGE_EN.AddText(ID_AUTO_PERFECT_0, @"Perfect !!!");
        LANGUAGE_EN.AddText(ID_AUTO_BACK_0, @"Back");
        LANGUAGE_EN.AddText(ID_AUTO_MAIN_0, @"Main Menu");
        LANGUAGE_EN.AddText(ID_AUTO_OK_0, @"Ok");
        LANGUAGE_EN.AddText(ID_AUTO_NEXT_0, @"next");
        LANGUAGE_EN.AddText(ID_AUTO_NO_0, @"No");
        LANGUAGE_EN.AddText(ID_AUTO_YES_0, @"Yes");
        LANGUAGE_EN.AddText(ID_AUTO_RETRY_0, @"Retry");
        LANGUAGE_EN.AddText(ID_AUTO_SA_0, @"SA");
        LANGUAGE_EN.AddText(ID_AUTO_GAMES_0, @"Games");
        LANGUAGE_EN.AddText(ID_AUTO_START_0, @"Start");
        LANGUAGE_EN.AddText(ID_AUTO_MORE_0, @"More Games");
        // ID_AUTO_ERASE_0 registers the short Erase All text, separate from the longer
        // confirmation text under ID_QUESTION_ERASE_ALL.
        LANGUAGE_EN.AddText(ID_AUTO_ERASE_0, @"Erase All");
    }
}
