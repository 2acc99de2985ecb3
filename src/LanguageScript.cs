/*
 * Picks the interface strings once per run from the device's system language and serves them by
 * index through static lookups. The first instance to wake keeps itself across scene loads. It
 * fills common_language from a built-in English or French table, or from one of the XML text
 * assets. Any later instance destroys itself before doing so. get_string returns an entry
 * uppercased, GetLowerString returns it as stored, and the Title enum names a subset of indices.
 * LanguageReferenceScript reads common_language in its own Awake, so this object must wake first.
 */
using UnityEngine;
using System.Xml;


public class LanguageScript : MonoBehaviour {
	
	public static string[] interface_en;
	public static string[] interface_fr;
	public static string[] interface_ar;
	public static string[] interface_chS;
	public static string[] interface_chT;
	public static string[] interface_da;
	public static string[] interface_du;
	public static string[] interface_ge;
	public static string[] interface_he;
	public static string[] interface_hi;
	public static string[] interface_in;
	public static string[] interface_it;
	public static string[] interface_ja;
	public static string[] interface_ko;
	public static string[] interface_ru;
	public static string[] interface_sp;
	public static string[] interface_sw;
	public static string[] interface_tu;
	/// <summary>
	/// Every lookup reads this table. After a built-in table is made, it refers to the same array
	/// as interface_en or interface_fr; after an XML load, it refers to a fresh array.
	/// </summary>
	public static string[] common_language;

	/// <summary>
	/// XML sources for the languages Define_Ohters handles. Each must hold at least size string
	/// elements, in the same order as the English indices.
	/// </summary>
	public TextAsset ar_xml;
	public TextAsset chS_xml;
	public TextAsset chT_xml;
	public TextAsset da_xml;
	public TextAsset nl_xml;
	public TextAsset de_xml;
	public TextAsset iw_xml;
	public TextAsset hi_xml;
	public TextAsset Id_xml;
	public TextAsset it_xml;
	public TextAsset ja_xml;
	public TextAsset ko_xml;
	public TextAsset ru_xml;
	public TextAsset sp_xml;
	public TextAsset sv_xml;
	public TextAsset tu_xml;
	public TextAsset pt_xml;

	/// <summary>
	/// Entry count for every table, covering indices 0 to 147. To add a string, raise this and add
	/// the entry to both built-in tables and to every XML asset; otherwise the XML load loop fails.
	/// </summary>
	int size = 148;

	/// <summary>
	/// Static, so it survives destroyed duplicates and scene loads. Nothing here resets it, so the
	/// language is chosen once per run.
	/// </summary>
	static bool exist = false;
	static string language="";
	/// <summary>
	/// Set for either Chinese variant and never cleared in this class.
	/// </summary>
	public static bool chinese=false;

	void Awake () {

		//If doesn't exist create another one and set exist to true
		//If exist is already true create another destroy it
		
		//If does exist destroy it
		if (!exist) {
			// Claimed before any language work, so a second instance created in a later scene
			// takes the else branch.
			exist=true;
			// but keep this one if it is the first time
			DontDestroyOnLoad (gameObject);	
		}
		else{
			// Removes the duplicate at once, and the return keeps it from rebuilding
			// common_language.
			DestroyImmediate(gameObject);
			return;
		}

		// The enum name of the system language, such as French or ChineseSimplified; every later
		// comparison must match it exactly.
		language = Application.systemLanguage.ToString ();
		// French is the only language with a built-in table besides English.
		if (language == "French") {
			Define_french();
			return;
		} else if (language == "Arabic" || language == "ChineseSimplified" || language == "ChineseTraditional" || language == "Danish" || language == "Dutch" || language == "German" || language == "Hebrew" || language == "Hindi" ||
		           language == "Indonesian" || language == "Italian" || language == "Japanese" || language == "Korean" || language == "Portuguese" || language == "Russian" || language == "Spanish" || language == "Swedish" || language == "Turkish" || 
		           language == "Norwegian" || language == "Finnish" || language == "Portuguese") {
			// Norwegian and Finnish pass this test, but Define_Ohters has no asset branch for
			// them, so they end up with the English table.
			Define_Ohters ();
			return;
		} else {
			// Any language not named above, including an Unknown result, gets English.
			Define_english();
			return;
		}
	}

	// Use this for initialization
	void Start () {
	}

	/// <summary>
	/// Builds the English table in index order. The French table, the Title enum and each XML asset
	/// all follow this order.
	/// </summary>
	public void Define_english(){	
		interface_en = new string[size];
		interface_en[0] 	= 	"Go!";
		interface_en[1] 	= 	"Shop";
		interface_en[2] 	= 	"Any purchases disable ads";
		interface_en[3]		=	"Upgrade";
		interface_en[4]		=	"World";
		interface_en[5]		=	"Challenge";
		interface_en[6]		=	"Settings";
		// Title.level points here.
		interface_en[7]		=	"Level";
		interface_en[8]		=	"Goals";
		interface_en[9]		=	"Collect all the gold coins.";
		interface_en[10]	=	"Find the secret areas.";
		interface_en[11]	=	"Kill all monsters.";
		interface_en[12]	=	"Don't kill any monster.";
		interface_en[13]	=	"Jump as few times as possible.";
		interface_en[14]	=	"Destroy all boxes.";
		interface_en[15]	=	"Collect all the circles with the glider.";
		interface_en[16]	=	"Kill monsters with TNT.";
		interface_en[17]	=	"Collect all purple pieces.";
		interface_en[18]	=	"Loading";
		interface_en[19]	=	"Best";
		interface_en[20]	=	"Ranking";
		// Indices 21 to 23 back Title.shield, Title.sleep and Title.speed.
		interface_en[21]	=	"Shield";
		interface_en[22]	=	"Sleep";
		interface_en[23]	=	"Speed";
		interface_en[24]	=	"Tap to jump";
		interface_en[25]	=	"Hold tap to fly";
		interface_en[26]	=	"Tap to crush ground";
		interface_en[27]	=	"Hold to sprint";
		interface_en[28]	=	"Error...";
		interface_en[29]	=	"Secret area";
		interface_en[30]	=	"Mission completed";
		interface_en[31]	=	"monsters have been deactivated";
		// Indices 32 and 33 back Title.emerald and Title.gold, so get_string(Title.gold) in
		// English returns GOLDS.
		interface_en[32]	=	"Gems";
		interface_en[33]	=	"Golds";
		interface_en[34]	=	"h";
		interface_en[35]	=	"min";
		interface_en[36]	=	"sec";
		interface_en[37]	=	"Ok";
		interface_en[38]	=	"Boss's level have all the mechanics of the previous levels!";
		// Indices 39 through 48 back the Title names from lifeRenewal to emeraldStock.
		interface_en[39]	=	"Life";
		interface_en[40]	=	"Seagull";
		interface_en[41]	=	"TNT";
		interface_en[42]	=	"Chili pepper";
		interface_en[43]	=	"Shield";
		interface_en[44]	=	"Sleep";
		interface_en[45]	=	"Speed";
		interface_en[46]	=	"Quantity";
		interface_en[47]	=	"Your gold";
		interface_en[48]	=	"Your gems";
		interface_en[49]	=	"You got";
		interface_en[50]	=	"Upgrade available !";
		// Indices 51 to 54 back Title.bonus, boost, resource and lifeStock.
		interface_en[51]	=	"Bonus";
		interface_en[52]	=	"Boost";
		interface_en[53]	=	"Resource";
		interface_en[54]	=	"Your life";
		interface_en[55]	=	"Menu";
		interface_en[56]	=	"Replay";
		interface_en[57]	=	"Speed";
		interface_en[58]	=	"Duration";
		interface_en[59]	=	"Not enought gold!";
		interface_en[60]	=	"buy missing gold ?";
		interface_en[61]	=	"Max. level";
		interface_en[62]	=	"Fly like a seagull.";
		interface_en[63]	=	"BOOOOM";
		interface_en[64]	=	"Just enough to finish";
		interface_en[65]	=	"Use";
		interface_en[66]	=	"New items will appear in";
		interface_en[67]	=	"items left";
		interface_en[68]	=	"Protects you once.";
		interface_en[69]	=	"Disables some enemies.";
		interface_en[70]	=	"Increase your speed.";
		interface_en[71]	=	"No more life left";
		interface_en[72]	=	"Next life in";
		interface_en[73]	=	"Now";
		interface_en[74]	=	"Invite your friends to Kraken Land for more fun !";
		interface_en[75]	=	"save me !";
		interface_en[76]	=	"You need";
		interface_en[77]	=	"Pause";
		interface_en[78]	=	"Resume";
		interface_en[79]	=	"Google play sign-in";
		interface_en[80]	=	"Connected";
		interface_en[81]	=	"Disconnected";
		interface_en[82]	=	"Next Update";
		interface_en[83]	=	"Music";
		interface_en[84]	=	"Battery saving";
		interface_en[85]	=	"Yes";
		interface_en[86]	=	"No";
		interface_en[87]	=	"Google Play";
		interface_en[88]	=	"Follow us";
		interface_en[89]	=	"Facebook";
		interface_en[90]	=	"Rate us !";
		interface_en[91]	=	"All your lives are available !";
		interface_en[92]	=	"New daily challenge, come beat the record !";
		interface_en[93]	=	"Come and discover the new levels !";
		interface_en[94]	=	"Exit";
		interface_en[95]	=	"Are you sure you want to exit Kraken Land ?";
		interface_en[96]	=	"cancel";
		interface_en[97]	=	"Notifications";
		interface_en[98]	=	"START";
		interface_en[99]	=	"Welcome to Kraken Land !";
		interface_en[100]	=	"Use the joystick to move around.";
		interface_en[101]	=	"You can tap to jump.";
		interface_en[102]	=	"You can jump twice.";
		interface_en[103]	=	"Jump on their head !";
		interface_en[104]	=	"Jump wall to wall.";
		interface_en[105]	=	"Well done !";
		interface_en[106]	=	"Hello";
		interface_en[107]	=	"Well done ! Now finish this level to have your reward.";
		interface_en[108]	=	"1, 2, 3 GO !";
		interface_en[109]	=	"Take this seagull to fly !";
		interface_en[110]	=	"Take this TNT to explode monsters !";
		interface_en[111]	=	"Take this nitro to run faster !";
		interface_en[112]	=	"Run and jump !";
		interface_en[113]	=	"Daily gifts are here! Don't miss a day or the calendar will reset. See you tomorrow!";
		interface_en[114]	=	"Gift calendar";
		interface_en[115]	=	"Claim";
		interface_en[116]	=	"Day";
		interface_en[117]	=	"Today";
		interface_en[118]	=	"Free";
		interface_en[119]	=	"Daily ranking";
		interface_en[120]	=	"Rewards";
		interface_en[121]	=	"Remove ads";
		interface_en[122]	=	"Facebook gift";
		interface_en[123]	=	"join your friends!";
		interface_en[124]	=	"connect now!";
		interface_en[125]	=	"Rate Kraken Land";
		interface_en[126]	=	"Please rate or review Kraken land on Google play to give us valuable feedback !";
		interface_en[127]	=	"Later";
		interface_en[128]	=	"Never";
		interface_en[129]	=	"Review";
		interface_en[130]	=	"Privacy policy";
		interface_en[131]	=	"Unlock this level";
		interface_en[132]	=	"Unlock now";
		interface_en[133]	=	"Skip";
		interface_en[134]	=	"How to play";
		interface_en[135]	=	"Weekly ranking";
		interface_en[136]	=	"Global ranking";
		interface_en[137]	=	"Joystick";
		interface_en[138]	=	"Sound effects";
		interface_en[139]	=	"Help";
		interface_en[140]	=	"Report a bug";
		interface_en[141]	=	"Finish level fast as possible to have better rewards.";
		interface_en[142]	=	"area";
		interface_en[143]	=	"sign-in";
		interface_en[144]	=	"Check my score !";
		interface_en[145]	=	"Come play with me in Kraken Land !";
		interface_en[146]	=	"Restore purchase";
		// Last slot, at size minus one. A new string would go at 148 once size is raised.
		interface_en[147]	=	"Please rate or review Kraken land on App store to give us valuable feedback !";


		// Assigns the same array rather than a copy, so later writes to interface_en show through
		// get_string.
		common_language=interface_en;
	}

	public void Define_french(){	
		// Same slots as the English table, with the same meaning at each index. A slot left unset
		// here stays null, and get_string then throws on ToUpper.
		interface_fr = new string[size];
		interface_fr[0] 	= 	"Go!";
		interface_fr[1] 	= 	"Magasin";
		interface_fr[2] 	= 	"Les achats désactivent les publicités";
		interface_fr[3]		=	"Améliorer";
		interface_fr[4]		=	"Monde";
		interface_fr[5]		=	"Défi";
		interface_fr[6]		=	"Options";
		interface_fr[7]		=	"Niveau";
		interface_fr[8]		=	"Objectifs";
		interface_fr[9]		=	"Ramasser toutes les pièces d'or.";
		interface_fr[10]	=	"Trouver les zones secrètes.";
		interface_fr[11]	=	"Tuer tous les monstres.";
		interface_fr[12]	=	"Tuer aucun monstre.";
		interface_fr[13]	=	"Sauter le moins possible.";
		interface_fr[14]	=	"Détruire toutes les caisses.";
		interface_fr[15]	=	"Ramasser tous les cercles avec le planeur.";
		interface_fr[16]	=	"Tuer des monstres avec la TNT.";
		interface_fr[17]	=	"Ramasser toutes les pièces violettes.";
		interface_fr[18]	=	"Chargement";
		interface_fr[19]	=	"Meilleur";
		interface_fr[20]	=	"Classement";
		interface_fr[21]	=	"Bouclier";
		interface_fr[22]	=	"Endormir";
		interface_fr[23]	=	"Rapidité";
		interface_fr[24]	=	"Tapes pour sauter";
		interface_fr[25]	=	"Maintiens pour voler";
		interface_fr[26]	=	"Tapes pour t'écraser";
		interface_fr[27]	=	"Maintiens pour sprinter";
		interface_fr[28]	=	"Erreur...";
		interface_fr[29]	=	"Zone secrète";
		interface_fr[30]	=	"Mission accomplie";
		interface_fr[31]	=	"monstres ont été désactivés";
		interface_fr[32]	=	"Gemmes";
		interface_fr[33]	=	"Or";
		interface_fr[34]	=	"h";
		interface_fr[35]	=	"min";
		interface_fr[36]	=	"sec";
		interface_fr[37]	=	"Ok";
		interface_fr[38]	=	"Les niveaux de boss possèdent toutes les mécaniques du monde";
		interface_fr[39]	=	"Vie";
		interface_fr[40]	=	"Mouette";
		interface_fr[41]	=	"TNT";
		interface_fr[42]	=	"Piment";
		interface_fr[43]	=	"Bouclier";
		interface_fr[44]	=	"Endormir";
		interface_fr[45]	=	"Rapidité";
		interface_fr[46]	=	"Quantité";
		interface_fr[47]	=	"Votre or";
		interface_fr[48]	=	"Vos gemmes";
		interface_fr[49]	=	"Vous avez obtenu";
		interface_fr[50]	=	"Amélioration disponible !";
		interface_fr[51]	=	"Bonus";
		interface_fr[52]	=	"Boost";
		interface_fr[53]	=	"Ressource";
		interface_fr[54]	=	"Vos vies";
		interface_fr[55]	=	"Menu";
		interface_fr[56]	=	"Rejouer";
		interface_fr[57]	=	"Vitesse";
		interface_fr[58]	=	"Durée";
		interface_fr[59]	=	"Pas assez d'or!";
		interface_fr[60]	=	"Acheter l'or manquant ?";
		interface_fr[61]	=	"Max. level";
		interface_fr[62]	=	"Pour voler comme un oiseau";
		interface_fr[63]	=	"BOOOM";
		interface_fr[64]	=	"ni trop ni pas assez";
		interface_fr[65]	=	"Utilisations";
		interface_fr[66]	=	"De nouveaux objets apparaitront dans";
		interface_fr[67]	=	"Objets restants";
		interface_fr[68]	=	"Vous protège une fois.";
		interface_fr[69]	=	"Désactive une partie des ennemies.";
		interface_fr[70]	=	"Augmente incroyablement votre vitesse.";
		interface_fr[71]	=	"À court de vie";
		interface_fr[72]	=	"Prochaine vie dans";
		interface_fr[73]	=	"Maintenant";
		interface_fr[74]	=	"Invitez vos amis à jouer à Kraken Land avec vous !";
		interface_fr[75]	=	"Sauve-moi !";
		interface_fr[76]	=	"Vous avez besoin de";
		interface_fr[77]	=	"Pause";
		interface_fr[78]	=	"Continuer";
		interface_fr[79]	=	"Google Play";
		interface_fr[80]	=	"en ligne";
		interface_fr[81]	=	"hors-ligne";
		interface_fr[82]	=	"Prochaine mise-à-jour";
		interface_fr[83]	=	"Musique";
		interface_fr[84]	=	"Economie de batterie";
		interface_fr[85]	=	"Oui";
		interface_fr[86]	=	"Non";
		interface_fr[87]	=	"Google play";
		interface_fr[88]	=	"nous suivre";
		interface_fr[89]	=	"Facebook";
		interface_fr[90]	=	"Notez-nous !";
		interface_fr[91]	=	"Toutes vos vies sont disponibles !";
		interface_fr[92]	=	"Nouveau défi, viens battre le record !";
		interface_fr[93]	=	"Viens découvrir les nouveaux niveaux !";
		interface_fr[94]	=	"Quitter";
		interface_fr[95]	=	"Êtes-vous sûr de vouloir quitter Kraken Land ?";
		interface_fr[96]	=	"Annuler";
		interface_fr[97]	=	"Notifications";
		interface_fr[98]	=	"Départ";
		interface_fr[99]	=	"Bienvenue sur Kraken Land !";
		interface_fr[100]	=	"Utilise le joystick pour te déplacer.";
		interface_fr[101]	=	"Appuie sur l'écran pour sauter.";
		interface_fr[102]	=	"Tu peux sauter deux fois.";
		interface_fr[103]	=	"Saute sur la tête des crabes !";
		interface_fr[104]	=	"Saute de mur en mur.";
		interface_fr[105]	=	"Bien joué !";
		interface_fr[106]	=	"Bonjour";
		interface_fr[107]	=	"Bien joué, Fini le niveau pour avoir ta récompense !";
		interface_fr[108]	=	"1, 2, 3 GO !";
		interface_fr[109]	=	"Prends cette mouette !";
		interface_fr[110]	=	"Prends cet TNT pour exploser les monsters !";
		interface_fr[111]	=	"Prends cette nitro pour augmenter ta vitesse !";
		interface_fr[112]	=	"Cours et saute !";
		interface_fr[113]	=	"Gagnez des cadeaux chaque jour! Si vous manquez un jour, le calendrier sera réinitialisé.";
		interface_fr[114]	=	"Récompenses quotidiennes";
		interface_fr[115]	=	"Réclamer";
		interface_fr[116]	=	"Jour";
		interface_fr[117]	=	"Aujourd'hui";
		interface_fr[118]	=	"Gratuit";
		interface_fr[119]	=	"Classement journalier";
		interface_fr[120]	=	"Récompenses";
		interface_fr[121]	=	"Supprimer la pub";
		interface_fr[122]	=	"Cadeau Facebook";
		interface_fr[123]	=	"Rejoins vos amis!";
		interface_fr[124]	=	"connect now!";
		interface_fr[125]	=	"Évalue Kraken Land";
		interface_fr[126]	=	"Note ou évalue Kraken land sur Google play pour nous donner de précieux commentaires!";
		interface_fr[127]	=	"plus-tard";
		interface_fr[128]	=	"Jamais";
		interface_fr[129]	=	"Noter";
		interface_fr[130]	=	"Politique de confidentialité";
		interface_fr[131]	=	"Débloque ce niveau";
		interface_fr[132]	=	"Débloquer maintenant";
		interface_fr[133]	=	"Passer";
		interface_fr[134]	=	"Comment jouer";
		interface_fr[135]	=	"Classement hebdomadaire";
		interface_fr[136]	=	"Classement";
		interface_fr[137]	=	"Joystick";
		interface_fr[138]	=	"Effets sonores";
		interface_fr[139]	=	"Aide";
		interface_fr[140]	=	"Signaler un bug";
		interface_fr[141]	=	"Finis le niveau le plus rapidement possible pour avoir de meilleures récompenses.";
		interface_fr[142]	=	"Zone";
		interface_fr[143]	=	"hors ligne";
		interface_fr[144]	=	"Regarde mon score!";
		interface_fr[145]	=	"Viens jouer avec moi à Kraken Land!";
		interface_fr[146]	=	"Restaurer les achats";
		interface_fr[147]	=	"Note ou évalue Kraken land sur l'App store pour nous donner de précieux commentaires!";
		
		// As in the English branch, this shares the array rather than copying it.
		common_language=interface_fr;
	}

	public void Define_Ohters(){	

		// Setting XmlResolver to null keeps LoadXml from fetching any external DTD or entity the
		// asset refers to.
		XmlDocument xmlDoc= new XmlDocument();
		xmlDoc.XmlResolver = null;

		// Each branch loads only the matching asset, so an unassigned TextAsset field makes the
		// .text read fail here.
		if (language == "Arabic") {
			xmlDoc.LoadXml(ar_xml.text);
		} else if(language == "ChineseSimplified"){
			chinese=true;
			xmlDoc.LoadXml(chS_xml.text);
		} else if(language == "ChineseTraditional"){
			chinese=true;
			xmlDoc.LoadXml(chT_xml.text);
		} else if(language == "Danish"){
			xmlDoc.LoadXml(da_xml.text);
		} else if(language == "Dutch"){
			xmlDoc.LoadXml(nl_xml.text);
		} else if(language == "German"){
			xmlDoc.LoadXml(de_xml.text);
		} else if(language == "Hebrew"){
			xmlDoc.LoadXml(iw_xml.text);
		} else if(language == "Hindi"){
			xmlDoc.LoadXml(hi_xml.text);
		} else if(language == "Indonesian"){
			xmlDoc.LoadXml(Id_xml.text);
		} else if(language == "Italian"){
			xmlDoc.LoadXml(it_xml.text);
		} else if(language == "Japanese"){
			xmlDoc.LoadXml(ja_xml.text);
		} else if(language == "Korean"){
			xmlDoc.LoadXml(ko_xml.text);
		} else if(language == "Russian"){
			xmlDoc.LoadXml(ru_xml.text);
		} else if(language == "Spanish"){
			xmlDoc.LoadXml(sp_xml.text);
		} else if(language == "Swedish"){
			xmlDoc.LoadXml(sv_xml.text);
		} else if(language == "Turkish"){
			xmlDoc.LoadXml(tu_xml.text);
		} else if(language == "Portuguese"){
			xmlDoc.LoadXml(pt_xml.text);
		} else {
			// Reached for Norwegian and Finnish, which Awake routes here without an asset;
			// common_language then comes from Define_english.
			Define_english();
			return;
		}

		// GetElementsByTagName lists every string element in document order, whatever its nesting,
		// so the n-th one becomes index n.
		XmlNodeList nodes = xmlDoc.GetElementsByTagName("string");

		// A new array rather than a per-language interface field; only common_language holds the
		// loaded text.
		common_language = new string[size];

		// Reads exactly size entries, so extra elements are ignored. With fewer than size
		// elements, nodes[i] is null and the InnerText access throws.
		for (int i = 0; i < size; i++) {
			common_language[i]=nodes[i].InnerText;

		}

	}

	/// <summary>
	/// Uppercases the stored entry, so get_string(1) in English returns SHOP. An index at or past
	/// Length, such as 200, yields three dots instead. common_language must already be set by
	/// Awake, since its Length is read first.
	/// </summary>
	public static string get_string(int reference){
		if(reference<common_language.Length)
			return common_language[reference].ToUpper();
		else
			return "...";
	}
	/// <summary>
	/// Named indices of the interface strings.
	/// </summary>
	public enum Title {
		level = 7, shield = 21, sleep = 22, speed = 23, emerald = 32, gold = 33, lifeRenewal = 39,
		flyingBoost = 40, tntBoost = 41, nitroBoost = 42, shieldBoost = 43, sleepBoost = 44,
		speedBoost = 45, quantity = 46, youHave = 47, emeraldStock = 48, bonus = 51, boost = 52,
		resource = 53, lifeStock = 54
	}

	/// <summary>
	/// Lets callers pass a Title name: get_string(Title.tntBoost) becomes get_string(41), which
	/// returns TNT.
	/// </summary>
	public static string get_string(Title title){
		return get_string((int)title);
	}
	/// <summary>
	/// Same bounds rule as get_string, but keeps the stored case, for labels that set lower.
	/// </summary>
	public static string GetLowerString(int reference){
		if(reference<common_language.Length)
			return common_language[reference];
		else
			return "...";
	}
}
