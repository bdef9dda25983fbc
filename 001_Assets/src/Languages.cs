/*
 * Holds the game's localized strings and per-language font substitutions, and picks which language
 * is active. Each Language keeps its texts in a list indexed by integer ids, which TextFactory
 * hands out from a static counter in declaration order. CreateInstance stores the shared factory
 * and runs Init, which selects the default language, fills every language's texts and logs the ids
 * each one lacks. After that, GetMsg reads from the active language, and NextLanguage/PrevLanguage
 * cycle through the locales listed in VersionInfo.languageAvailables. Language.GetText reaches
 * back into the shared instance, so CreateInstance must run before any text lookup.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Language
{
	/// <summary>
	/// Locale code such as "EN" or "JA", matched case-insensitively by isAvailable and by
	/// TextFactory.GetLanguageFromLocale.
	/// </summary>
	private string _locale;
	private string _fullName;
	/// <summary>
	/// Texts indexed by text id; unset slots below the length are empty strings, not null.
	/// </summary>
	private StringArray _texts;
	/// <summary>
	/// Stays -1 until TextFactory.Init sets it to the language's 1-based position in ALL_TEXT.
	/// </summary>
	private int _frame;
	
	/// <summary>
	/// "[DEFAULT]" is a marker value; useSystemFont is true whenever this holds anything else.
	/// </summary>
	private string _fontUsed;
	/// <summary>
	/// LanguageFontReplace entries, searched in insertion order by FindFontReplace.
	/// </summary>
	private UnityScript.Lang.Array _fontReplace;
	
	public Language(string locale, string fullName)
	{
		_locale = locale;
		_fullName = fullName;
		_texts = new StringArray();
		_frame = -1;		
		_fontUsed = "[DEFAULT]";
		_fontReplace = new UnityScript.Lang.Array();
	}

	/// <summary>
	/// Same as the two-argument constructor but stores useFont, so useSystemFont becomes true for
	/// this language (JA and CN are built this way).
	/// </summary>
	public Language(string locale, string fullName, string useFont)
	{
		_locale = locale;
		_fullName = fullName;
		_texts = new StringArray();
		_frame = -1;		
		_fontUsed = "[DEFAULT]";
		_fontReplace = new UnityScript.Lang.Array();
		
		_fontUsed = useFont;
	}
	
	public virtual void AddFontReplace(LanguageFontReplace l) 
	{ 
		_fontReplace.push(l);
	}

	/// <summary>
	/// Linear search, so the first added entry whose IsEquals accepts tf wins; returns null when
	/// none matches. tf must be a TextFormat or null, since it is cast before IsEquals sees it.
	/// </summary>
	public virtual LanguageFontReplace FindFontReplace(object tf)
	{
		for (int i = 0; i < _fontReplace.length; i++) 
		{
			LanguageFontReplace currentLanguageFontReplace = (LanguageFontReplace)_fontReplace[i];
			if (currentLanguageFontReplace.IsEquals((TextFormat)tf))
			{
				return currentLanguageFontReplace;
			}
		}
		
		return null;
	}
	
	
	/// <summary>
	/// Grows the list with empty strings until id fits, then stores text. For example, adding id 5
	/// to a list of length 2 pushes three empty strings for ids 2 to 4, then puts text at index 5.
	/// An id that already holds a non-empty string is overwritten.
	/// </summary>
	public virtual void AddText(int id, string text)
	{
		if (id < _texts.length && _texts.vectorArray[id] != null && _texts.vectorArray[id] != string.Empty)
			new Error("Unilingual Text Duplicate : " + text + "/" + _texts.vectorArray[id]);
		
		while (id >= _texts.length)
			_texts.push(string.Empty);
		_texts.vectorArray[id] = text;
	}	
	
	/// <summary>
	/// Unlike AddText, the list is not grown, so id must already be below nbTexts.
	/// </summary>
	public virtual void ReplaceText(int id, string text)
	{
		if (_texts.vectorArray[id] == null)
			new Error("No Text at: " + id);
		
		_texts.vectorArray[id] = text;
	}
	
	/// <summary>
	/// When the id is missing, the message built for the error includes the English text when
	/// English has it. The return is null for a missing id, so callers such as GetMsg can receive
	/// null.
	/// </summary>
	public virtual string GetText(int id)
	{
		if (!HaveText(id))
		{
			string defaultText = (TextFactory.getinstance().LANGUAGE_EN.HaveText(id)) ? TextFactory.getinstance().LANGUAGE_EN.GetText(id) : string.Empty;
			new Error("text not found: " + id + "/" + defaultText);
		}

		return HaveText(id) ? _texts.vectorArray[id] : null;

	}
	
	/// <summary>
	/// Returns the ids in 0..nbText-1 whose slot is null. Slots padded by AddText hold empty
	/// strings, so they are not listed here.
	/// </summary>
	public virtual UnityScript.Lang.Array Validate(int nbText)
	{
		UnityScript.Lang.Array notPresent = new UnityScript.Lang.Array();
		for (int i = 0; i < nbText; i++)
			if (_texts.vectorArray[i] == null)
				notPresent.push(i);
		return notPresent;
	}
	
	/// <summary>
	/// Exact, case-sensitive match; the lowest id holding s is returned, or -1 if none does.
	/// </summary>
	public virtual int FindIdFromText(string s)
	{
		for (int i = 0; i < _texts.length; i++)
			if (_texts.vectorArray[i] == s)
				return i;
		return -1;
	}	
	
	/// <summary>
	/// Only null counts as absent, so an empty padding string still counts as a text.
	/// </summary>
	public virtual bool HaveText(int i)
	{
		return i < _texts.length && _texts.vectorArray[i] != null;
	}
	
	/// <summary>
	/// True when the locale appears, ignoring case, in VersionInfo.languageAvailables.
	/// </summary>
	public virtual bool isAvailable
	{
		get
		{
			foreach(string currentLanguageAvail in VersionInfo.languageAvailables)
			{
				if(currentLanguageAvail.ToLower() == locale.ToLower()) return true;
			}
			return false;
		}
	}
	
	public virtual int frame
	{
		get
		{
			return _frame;
		}
		set
		{
			_frame = value;
		}
	}
	
	public virtual int nbTexts { get { return _texts.length; } }
	public virtual string locale { get { return _locale; } }
	
	public virtual bool useSystemFont{ get { return _fontUsed != "[DEFAULT]"; } }
	
	public virtual string fullName { get { return _fullName; } }

	public virtual string fontUsed
	{
		get
		{
			return _fontUsed;
		}
		set
		{
			_fontUsed = value;
		}
	}

	public virtual UnityScript.Lang.Array fontReplace { get { return _fontReplace; } }
}

[Serializable]
public class LanguageFontReplace
{
	private string _original = string.Empty;
	/// <summary>
	/// Null means the original bold state is not checked in IsEquals; otherwise it holds a boxed
	/// bool.
	/// </summary>
	private object _originalIsBold; //bool or null
	private object _originalIsItalic; //bool or null
	private string _replaceBy = string.Empty;
	private object _replaceByIsBold; //bool or null
	private object _replaceByIsItalic; //bool or null
	/// <summary>
	/// Defaults to 8 unless a constructor taking maxSize is used.
	/// </summary>
	private int _maxSize = 8;
	
	public LanguageFontReplace(string original, string replaceBy)
	{
		_original = original;
		_originalIsBold = null;
		_originalIsItalic = null;
		_replaceBy = replaceBy;
		_replaceByIsBold = null;
		_replaceByIsItalic = null;
		_maxSize = 8;
	}
	
	public LanguageFontReplace(string original, string replaceBy, int maxSize)
	{
		_original = original;
		_originalIsBold = null;
		_originalIsItalic = null;
		_replaceBy = replaceBy;
		_replaceByIsBold = null;
		_replaceByIsItalic = null;
		_maxSize = maxSize;
	}
	
	public LanguageFontReplace(string original, string replaceBy, int maxSize, object originalBold, object originalItalic, object replacedByBold, object replacedByItalic)
	{
		_original = original;
		_originalIsBold = originalBold;
		_originalIsItalic = originalItalic;
		_replaceBy = replaceBy;
		_replaceByIsBold = replacedByBold;
		_replaceByIsItalic = replacedByItalic;
		_maxSize = maxSize;
	}
	
	/// <summary>
	/// Font names must match exactly. A null bold or italic filter matches any value; a set one is
	/// compared with object.Equals. For example, originalBold = true matches only a tf whose bold
	/// equals true. A null tf never matches.
	/// </summary>
	public virtual bool IsEquals(TextFormat tf)
	{
		if(tf == null) return false;
		bool sameFont = (tf.font == _original);
		bool sameBold = (_originalIsBold == null) || object.Equals(_originalIsBold, tf.bold);
		bool sameItalic = (_originalIsItalic == null) || object.Equals(_originalIsItalic, tf.italic);
		return sameFont && sameBold && sameItalic;
	}
	
	public virtual string original 
	{ 
		get
		{
			return _original;
		}
		set
		{
			_original = value;
		}
	}
	public virtual string replaceBy 
	{ 
		get
		{
			return _replaceBy;
		}	
		set
		{
			_replaceBy = value;
		}	
	}
	
	public virtual int maxSize 
	{ 
		get
		{
			return _maxSize;
		}	
		set
		{
			_maxSize = value;
		}	
	}

	public virtual object replaceByIsBold 
	{ 
		get
		{
			return _replaceByIsBold;
		}	
	}	
	
	public virtual object replaceByIsItalic 
	{ 
		get
		{
			return _replaceByIsItalic;
		}	
	}	
}

[Serializable]
public class TextFactory
{
	/// <summary>
	/// Set to true by every SetLanguageFromLocale call; nothing in this class clears it.
	/// </summary>
	[NonSerialized] public static bool languageChanged = false;
	
	public Language LANGUAGE_EN;
	public Language LANGUAGE_FR;
	public Language LANGUAGE_ES;
	public Language LANGUAGE_TR;
	public Language LANGUAGE_JA;
	public Language LANGUAGE_CN;
	public Language LANGUAGE_RU; 
	public Language LANGUAGE_LV;
	
	public UnityScript.Lang.Array ALL_TEXT;
	
	
	/// <summary>
	/// Static initializers run in textual order, and _message starts at 0, so these ids count up
	/// from 0 in declaration order: this one is 0, ID_GS_NEED_LOG is 1, and so on. Inserting a
	/// declaration renumbers every id after it.
	/// </summary>
	[NonSerialized] public static int ID_GS_NEED_LOG_TITLE = GetNextTextId(); //"Attention", "Warning"
	[NonSerialized] public static int ID_GS_NEED_LOG = GetNextTextId();
	[NonSerialized] public static int ID_GS_NEED_FILE_TRANSFERED = GetNextTextId();
	
	[NonSerialized] public static int ID_RANK_1ST = GetNextTextId();
	[NonSerialized] public static int ID_RANK_2ND = GetNextTextId();
	[NonSerialized] public static int ID_RANK_3RD = GetNextTextId();
	[NonSerialized] public static int ID_RANK_TH = GetNextTextId();
	[NonSerialized] public static int ID_DATA_SHARED_LOADING_SCORE = GetNextTextId();
	[NonSerialized] public static int ID_FB_INVITATION_SUCCESS = GetNextTextId();
	[NonSerialized] public static int ID_FB_LIMIT_OF_8 = GetNextTextId();
	[NonSerialized] public static int ID_X_MORE_TO_GO = GetNextTextId();
	[NonSerialized] public static int ID_HOUR = GetNextTextId();
	[NonSerialized] public static int ID_MINUTE = GetNextTextId();
	[NonSerialized] public static int ID_NEXT_REWARD = GetNextTextId();
	[NonSerialized] public static int ID_REWARD_AVAILABLE = GetNextTextId();
	[NonSerialized] public static int ID_FB_GIVING_REWARD = GetNextTextId();
	[NonSerialized] public static int ID_FB_REWARD_GIVEN_SUCCESS = GetNextTextId();
	[NonSerialized] public static int ID_FB_REWARD_GIVEN_ERROR = GetNextTextId();
	[NonSerialized] public static int ID_FB_ERROR_NOT_CONNECTED = GetNextTextId();
	[NonSerialized] public static int ID_FB_CONNECTING = GetNextTextId();
	[NonSerialized] public static int ID_FB_RETRIEVING_FRIEND_SCORE = GetNextTextId();
	
		
	/// <summary>
	/// Lookup table from name to text id, read by GetId.
	/// </summary>
	private System.Collections.Hashtable _textVarDict;
	/// <summary>
	/// Post-increment returns the current counter and then advances it, which gives consecutive
	/// ids.
	/// </summary>
	protected static int GetNextTextId() {return _message++;}
	[NonSerialized] private static int _message;
	
	private Language _language;
	
	[NonSerialized] private static TextFactory _instance;
	/// <summary>
	/// Stores the instance before calling Init, because Init ends up in Language.GetText, which
	/// reads the instance back through getinstance.
	/// </summary>
	public static void CreateInstance(TextFactory instance)
	{
		_instance = instance;
		_instance.Init();		
	}

	
	/// <summary>
	/// Builds the eight languages and lists them in ALL_TEXT with FR first; that order decides
	/// frame numbers and which language FindIdFromMessage and GetLanguageFromLocale check first.
	/// English is the active language until Init runs.
	/// </summary>
	public TextFactory()
	{
		LANGUAGE_EN = new Language("EN", "English");
		LANGUAGE_FR = new Language("FR", "Francais");
		LANGUAGE_ES = new Language("ES", "Espanol");
		LANGUAGE_TR = new Language("TR", "Turkish");

		LANGUAGE_JA = new Language("JA", "日本語", "arial");
		LANGUAGE_CN = new Language("CN", "汉语", "Arial Unicode MS");
		
		LANGUAGE_RU = new Language("RU", "Русский");
		LANGUAGE_LV = new Language("LV", "Latvija");
					
		ALL_TEXT = new UnityScript.Lang.Array(new Language[] {LANGUAGE_FR, LANGUAGE_EN, LANGUAGE_ES, LANGUAGE_TR, LANGUAGE_JA, LANGUAGE_CN, LANGUAGE_RU, LANGUAGE_LV});
		_textVarDict = new System.Collections.Hashtable();

		_language = LANGUAGE_EN;
		
		if (_instance != null) new Error("instance already created");
	}
	
	/// <summary>
	/// Order matters: the language is selected, then the texts are filled, then each language is
	/// checked. Validate only looks at ids below that language's own count. CN, JA, RU and LV stop
	/// at ID_RANK_TH, so the later ids are not reported for them. Frames become 1..8 in ALL_TEXT
	/// order, so FR gets 1 and EN gets 2.
	/// </summary>
	public virtual void Init()
	{
		SetLanguageFromLocale(VersionInfo.defaultLanguage);

		AddText();
		
		for (int i = 0; i < ALL_TEXT.length; i++)
		{
			Language l = ALL_TEXT[i] as Language;
			UnityScript.Lang.Array notPresent = l.Validate(l.nbTexts);

			// slice(0) copies the array so the language can be removed without changing ALL_TEXT.
			UnityScript.Lang.Array allTextMinusCurrentLanguage = ALL_TEXT.slice(0);
			RemoveFromArray(allTextMinusCurrentLanguage, l);
			
			ShowMissingTexts(l, notPresent, allTextMinusCurrentLanguage);
			
			l.frame = (i + 1);
		}
	}
	
	
	/// <summary>
	/// Wraps value into the inclusive range by adding or subtracting the range width. With range
	/// 0..2 the width is 3, so 3 becomes 0 and -1 becomes 2. An empty or reversed range returns -1.
	/// </summary>
	public static int CropIn(int value, int rangeStart, int rangeEnd)
	{
		int newValue = value;
		
		int c = rangeEnd - rangeStart + 1;
		if (c <= 0)
			return -1;
		
		while (newValue < rangeStart)
			newValue += c;
			
		while (newValue > rangeEnd)
			newValue -= c;
	
		return newValue;
	}
	
	/// <summary>
	/// Finds the current locale in the availability list and moves mod steps with wraparound. With
	/// three locales and the current one at index 2, mod 1 gives CropIn(3,0,2) = 0. If the current
	/// locale is not listed, the language stays as it is.
	/// </summary>
	private void SetLang(int mod)
	{
		UnityScript.Lang.Array avail = VersionInfo.languageAvailables;
		if (avail == null) return;
		if (avail.length <= 0) return;
		for (int nLoop = 0; nLoop < avail.length; nLoop ++) {
			string locale = avail[nLoop] as string;
			if (locale.ToLower() == language.locale.ToLower()) {
				SetLanguageFromLocale(avail[CropIn(nLoop + mod, 0, avail.length - 1)] as string);
				break;
			}
		}
	}
	
	public virtual void NextLanguage()
	{
		SetLang(1);
	}
	
	public virtual void PrevLanguage()
	{
		SetLang(-1);
	}
	
	/// <summary>
	/// Every occurrence of textToFind is replaced, for example "[x]" by "3" in "[x] more to go".
	/// Languages lacking the id are skipped, so ReplaceText and Replace only see existing texts.
	/// </summary>
	public virtual void ReplaceTextFromIdOnAllLang(string textToFind, string txtToReplace, int id)
	{
		for (int i = 0; i < ALL_TEXT.length; i++)
		{
			Language l = ALL_TEXT[i] as Language;
			
			if(!l.HaveText(id))
				continue;
			
			string text = l.GetText(id);
			string newText = text.Replace(textToFind, txtToReplace);
			l.ReplaceText(id, newText);
		}		
	}
	
	/// <summary>
	/// Removes only the first element equal to elem and reports whether one was found.
	/// </summary>
	public static bool RemoveFromArray(UnityScript.Lang.Array array, System.Object elem)
	{
		for (int i = 0; i < array.length; i++)
			if (object.Equals(array[i], elem))
			{
				array.splice(i, 1);
				return true;
			}
		return false;
	}
	
	
	/// <summary>
	/// For each missing id, prints the text of the first other language that has it as a hint,
	/// otherwise a bare warning. present is reset after each id so one hit does not hide later
	/// misses.
	/// </summary>
	private void ShowMissingTexts(Language language, UnityScript.Lang.Array notPresent, UnityScript.Lang.Array otherLanguages)
	{
		bool present = false;
		for (int i = 0; i < notPresent.length; i++)
		{
			for(int j = 0; j < otherLanguages.length; j++)
			{
				Language l = otherLanguages[j] as Language;
				if(l.HaveText((int)notPresent[i]))
				{
					present = true;
					Debug.Log("WARNING : No text for " + language.locale + " at " + notPresent[i] + " msg : " + l.GetText((int)notPresent[i]));
					break;
				}
			}
			if(!present)
				Debug.Log("WARNING : No text for " + language.locale + " at " + notPresent[i]);
			present = false;
		}
	}

	/// <summary>
	/// Each AddText call fills the slot whose index is the id, so the ids used here must match
	/// those declared above. Languages that stop early keep shorter lists, and GetText returns null
	/// for the ids they lack.
	/// </summary>
	protected virtual void AddText()
	{
		LANGUAGE_EN.AddText(ID_GS_NEED_LOG_TITLE, "Warning");
		LANGUAGE_EN.AddText(ID_GS_NEED_LOG, "Your game has been saved on GamerSafe. You must log in to continue your game, or any progress you make will be lost.  \nDo you want to log in GamerSafe and continue your game?");
		LANGUAGE_EN.AddText(ID_GS_NEED_FILE_TRANSFERED, "Your saved files have been transferred to your Gamer Safe account.");
		LANGUAGE_EN.AddText(ID_RANK_1ST, "1st");
		LANGUAGE_EN.AddText(ID_RANK_2ND, "2nd");
		LANGUAGE_EN.AddText(ID_RANK_3RD, "3rd");
		LANGUAGE_EN.AddText(ID_RANK_TH, "th");
		
		LANGUAGE_EN.AddText(ID_DATA_SHARED_LOADING_SCORE, "Loading stuff...");
		LANGUAGE_EN.AddText(ID_FB_INVITATION_SUCCESS, "Invitations sent successfully !");
		LANGUAGE_EN.AddText(ID_FB_LIMIT_OF_8, "Limit of 8 reached");
		LANGUAGE_EN.AddText(ID_X_MORE_TO_GO, "[x] more to go");
		LANGUAGE_EN.AddText(ID_HOUR, "Hour(s)");
		LANGUAGE_EN.AddText(ID_MINUTE, "Minute(s)");
		LANGUAGE_EN.AddText(ID_NEXT_REWARD, "Next Reward in :");
		LANGUAGE_EN.AddText(ID_REWARD_AVAILABLE, "New Reward available ! Refresh the game and come back to claim it!");
		LANGUAGE_EN.AddText(ID_FB_GIVING_REWARD, "Giving your awesome reward...");
		LANGUAGE_EN.AddText(ID_FB_REWARD_GIVEN_SUCCESS, "Reward received successfully !");
		LANGUAGE_EN.AddText(ID_FB_REWARD_GIVEN_ERROR, "I couldn't give your reward for some weird reason :(.  Please refresh the page and try again.");
		LANGUAGE_EN.AddText(ID_FB_ERROR_NOT_CONNECTED, "Can't access the server :(.  Try to refresh the page and try again.");
		LANGUAGE_EN.AddText(ID_FB_CONNECTING, "Connecting to Facebook\n (You might have to disable your pop-up blocker)...");
		LANGUAGE_EN.AddText(ID_FB_RETRIEVING_FRIEND_SCORE, "Looking for friends stuff...");
		
		//FRANCAIS
		LANGUAGE_FR.AddText(ID_GS_NEED_LOG_TITLE, "Attention");
		LANGUAGE_FR.AddText(ID_GS_NEED_LOG, "Votre partie été sauvegardée sur GamerSafe et vous devez vous connecter pour continuer votre partie.\nToute partie commencée hors-connexion sera perdue. Voulez-vous vous connecter sur GamerSafe ?");
		LANGUAGE_FR.AddText(ID_GS_NEED_FILE_TRANSFERED,"Votre progrès a été transféré sur votre compte GamerSafe");
		LANGUAGE_FR.AddText(ID_RANK_1ST, "1er");
		LANGUAGE_FR.AddText(ID_RANK_2ND, "2ème");
		LANGUAGE_FR.AddText(ID_RANK_3RD, "3ème");
		LANGUAGE_FR.AddText(ID_RANK_TH, "ème");
		
		LANGUAGE_FR.AddText(ID_DATA_SHARED_LOADING_SCORE, "Chargement de trucs...");
		LANGUAGE_FR.AddText(ID_FB_INVITATION_SUCCESS, "Invitations envoyées avec succès !");
		LANGUAGE_FR.AddText(ID_FB_LIMIT_OF_8, "Limite de 8 atteint");
		LANGUAGE_FR.AddText(ID_X_MORE_TO_GO, "Encore [x] max");
		LANGUAGE_FR.AddText(ID_HOUR, "Hour(s)");
		LANGUAGE_FR.AddText(ID_MINUTE, "Minute(s)");
		LANGUAGE_FR.AddText(ID_NEXT_REWARD, "Next Reward in :");
		LANGUAGE_FR.AddText(ID_REWARD_AVAILABLE, "New Reward available ! Refresh the game and come back to claim it!");
		LANGUAGE_FR.AddText(ID_FB_GIVING_REWARD, "Giving your awesome reward...");
		LANGUAGE_FR.AddText(ID_FB_REWARD_GIVEN_SUCCESS, "Reward received successfully !");
		LANGUAGE_FR.AddText(ID_FB_REWARD_GIVEN_ERROR, "I couldn't give your reward :(.  Please try again later.");
		LANGUAGE_FR.AddText(ID_FB_ERROR_NOT_CONNECTED, "Can't access the server :(.  Try to restart the game.");
		LANGUAGE_FR.AddText(ID_FB_CONNECTING, "Connecting to Facebook\n (You might have to disable your pop-up blocker)...");
		LANGUAGE_FR.AddText(ID_FB_RETRIEVING_FRIEND_SCORE, "Looking for friends stuff...");
		
		//CHINA
		LANGUAGE_CN.AddText(ID_GS_NEED_LOG_TITLE, "警告");
		LANGUAGE_CN.AddText(ID_GS_NEED_LOG, "游戏已经在GamerSafe存档， 登录继续游戏，否则你的任何操作都将不被保存。\n是否登录GamerSafe，继续上次的游戏？");
		LANGUAGE_CN.AddText(ID_GS_NEED_FILE_TRANSFERED, "游戏已经在您的Gamesafe账户中保存。");
		LANGUAGE_CN.AddText(ID_RANK_1ST, "1st");
		LANGUAGE_CN.AddText(ID_RANK_2ND, "2nd");
		LANGUAGE_CN.AddText(ID_RANK_3RD, "3rd");
		LANGUAGE_CN.AddText(ID_RANK_TH, "th");
		
		//JAPAN
		LANGUAGE_JA.AddText(ID_GS_NEED_LOG_TITLE, "Warning");
		LANGUAGE_JA.AddText(ID_GS_NEED_LOG, "Your game has been saved on GamerSafe. You must log in to continue your game, or any progress you make will be lost.  \nDo you want to log in GamerSafe and continue your game?");
		LANGUAGE_JA.AddText(ID_GS_NEED_FILE_TRANSFERED, "Your saved files have been transferred to your Gamer Safe account.");
		LANGUAGE_JA.AddText(ID_RANK_1ST, "1st");
		LANGUAGE_JA.AddText(ID_RANK_2ND, "2nd");
		LANGUAGE_JA.AddText(ID_RANK_3RD, "3rd");
		LANGUAGE_JA.AddText(ID_RANK_TH, "th");
		
		
		//RUSSIA
		LANGUAGE_RU.AddText(ID_GS_NEED_LOG_TITLE, "Warning");
		LANGUAGE_RU.AddText(ID_GS_NEED_LOG, "Your game has been saved on GamerSafe. You must log in to continue your game, or any progress you make will be lost.  \nDo you want to log in GamerSafe and continue your game?");
		LANGUAGE_RU.AddText(ID_GS_NEED_FILE_TRANSFERED, "Your saved files have been transferred to your Gamer Safe account.");
		LANGUAGE_RU.AddText(ID_RANK_1ST, "1st");
		LANGUAGE_RU.AddText(ID_RANK_2ND, "2nd");
		LANGUAGE_RU.AddText(ID_RANK_3RD, "3rd");
		LANGUAGE_RU.AddText(ID_RANK_TH, "th");
		
		//LETONIA
		LANGUAGE_LV.AddText(ID_GS_NEED_LOG_TITLE, "Warning");
		LANGUAGE_LV.AddText(ID_GS_NEED_LOG, "Your game has been saved on GamerSafe. You must log in to continue your game, or any progress you make will be lost.  \nDo you want to log in GamerSafe and continue your game?");
		LANGUAGE_LV.AddText(ID_GS_NEED_FILE_TRANSFERED, "Your saved files have been transferred to your Gamer Safe account.");
		LANGUAGE_LV.AddText(ID_RANK_1ST, "1st");
		LANGUAGE_LV.AddText(ID_RANK_2ND, "2nd");
		LANGUAGE_LV.AddText(ID_RANK_3RD, "3rd");
		LANGUAGE_LV.AddText(ID_RANK_TH, "th");
	}
	
	/// <summary>
	/// Falls back to English when the locale is unknown (including null) or absent from
	/// VersionInfo.languageAvailables. English itself is not checked for availability.
	/// </summary>
	public virtual void SetLanguageFromLocale(string locale)
	{
		language = GetLanguageFromLocale(locale);
		
		if(language == null || !language.isAvailable)
			language = LANGUAGE_EN;
			
		languageChanged = true;
	}
		
	/// <summary>
	/// Returns -1 for names not in _textVarDict.
	/// </summary>
	public virtual int GetId(string s)
	{
		return _textVarDict.Contains(s) ? (int)_textVarDict[s] : -1;
	}
	
	/// <summary>
	/// Searches languages in ALL_TEXT order (FR, then EN, ...) and returns the first id found. Ids
	/// are shared across languages, so a match in any language identifies the same message. Null or
	/// empty input gives -1.
	/// </summary>
	public virtual int FindIdFromMessage(string s)
	{
		if (s == string.Empty || s == null)
			return -1;
			
		int idFound = 0;
			
		for (int i = 0; i < ALL_TEXT.length; i++)
		{
			Language l = ALL_TEXT[i] as Language;
			idFound = l.FindIdFromText(s);
			if(idFound != -1)
				return idFound;
		}
		
		
		return -1;
	}

	/// <summary>
	/// Reads from the active language only; a missing id yields null, with no fallback to English.
	/// </summary>
	public virtual string GetMsg(int i)
	{
		return _language.GetText(i);
	}
	

	public virtual Language language { get { return _language; } set { _language = value; } }

	/// <summary>
	/// Case-insensitive match on locale; returns null for null or unknown locales, which
	/// SetLanguageFromLocale turns into English.
	/// </summary>
	public virtual Language GetLanguageFromLocale(string locale)
	{
		if(locale == null)
			return null;
			
		for (int i = 0; i < ALL_TEXT.length; i++)
		{
			Language l = ALL_TEXT[i] as Language;
			if(l.locale.ToLower() == locale.ToLower())
				return l;
		}
		return null;
	}
	
	
	
	/// <summary>
	/// Returns null until CreateInstance has run.
	/// </summary>
	public static TextFactory getinstance()
	{
		return _instance;
	}


	protected virtual XML classToXML(Type pClass) {
		return null;
	}

}
