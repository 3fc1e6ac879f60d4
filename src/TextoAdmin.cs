/*
 * Holds the interface strings in nine languages and returns them by index for the language taken
 * from the device or set by name. startLanguage and setLanguage both store the chosen name in
 * language and fill only that language's array through its start method. getMessage then reads
 * from the array that matches language. The name constants serve as the keys of those switches
 * and, through getLanguages, as the list offered for choice.
 */
using UnityEngine;

public class TextoAdmin : MonoBehaviour {
	
	/// <summary>
	/// Must equal the number of constants copied into getLanguages, which sizes its array with this
	/// value.
	/// </summary>
	public const int LANGUAGES=9;
	public const string ES="Español";
	public const string EN="Inglés";
	public const string FR="Francés";
	public const string DE="Alemán";
	public const string IT="Italiano";
	public const string PT="Portugués";
	public const string RU="Ruso";
	public const string ZH="Chino";
	public const string JA="Japones";

	/// <summary>
	/// Holds one of the name constants; setLanguage and getMessage both treat any other text as
	/// English.
	/// </summary>
	private string language;
	
	/// <summary>
	/// Each array is null until its start method runs, and only the chosen language is filled, so
	/// getMessage relies on language and its array being set together.
	/// </summary>
	private string[] esMess;
	private string[] enMess;
	private string[] frMess;
	private string[] deMess;
	private string[] itMess;
	private string[] ptMess;
	private string[] ruMess;
	private string[] zhMess;
	private string[] jaMess;

	void Start () {
		startLanguage (Application.systemLanguage);
	}

	/// <summary>
	/// Stores pLanguage as given. An unknown name falls to startEN, as EN itself does, which
	/// matches getMessage's English default.
	/// </summary>
	public void setLanguage(string pLanguage){

		language = pLanguage;

		switch (pLanguage) {

		case ES:
			startES();
			break;

		case FR:
			startFR();
			break;

		case IT:
			startIT();
			break;

		case DE:
			startDE();
			break;

		case PT:
			startPT();
			break;

		case RU:
			startRU();
			break;

		case ZH:
			startZH();
			break;

		case JA:
			startJA();
			break;
			
		default:
			startEN();
			break;
		}

	}

	public string getLanguage(){
		return language;
	}

	/// <summary>
	/// Any device language without a branch here gets English.
	/// </summary>
	public void startLanguage(SystemLanguage pLanguage){
		
		if (pLanguage == SystemLanguage.Spanish) {
			language=ES;
			startES ();
		}else if (pLanguage == SystemLanguage.French) {
			language=FR;
			startFR ();
		}else if (pLanguage == SystemLanguage.Italian) {
			language=IT;
			startIT ();
		}else if (pLanguage == SystemLanguage.German) {
			language=DE;
			startDE ();
		}else if (pLanguage == SystemLanguage.Portuguese) {
			language=PT;
			startPT ();
		}else if (pLanguage == SystemLanguage.Russian) {
			language=RU;
			startRU ();
		}else if (pLanguage == SystemLanguage.Chinese) {
			language=ZH;
			startZH ();
		}else if (pLanguage == SystemLanguage.Japanese) {
			language=JA;
			startJA ();
		}else{
			language=EN;
			startEN ();
		}
	}

	/// <summary>
	/// Builds a new array on each call, in a fixed order with Spanish first, so callers may change
	/// it freely.
	/// </summary>
	public string[] getLanguages(){

		string[] languages = new string[LANGUAGES];

		languages [0] = ES;
		languages [1] = EN;
		languages [2] = FR;
		languages [3] = DE;
		languages [4] = IT;
		languages [5] = PT;
		languages [6] = RU;
		languages [7] = ZH;
		languages [8] = JA;

		return languages;
	}

	/// <summary>
	/// pMessage indexes a ten-slot array. Slots 0 to 8 hold text (0 high score, 1 tap to play, 2
	/// score, 3 welcome, 4 and 5 name prompt, 6 record-holder label, 7 tap to continue, 8 the
	/// language's own name), and slot 9 stays null. Any index outside 0 to 9 throws.
	/// </summary>
	public string getMessage(int pMessage){

		switch (language) {
			
		case ES:
			return esMess[pMessage];
			
		case FR:
			return frMess[pMessage];
			
		case DE:
			return deMess[pMessage];
			
		case IT:
			return itMess[pMessage];
			
		case PT:
			return ptMess[pMessage];
			
		case RU:
			return ruMess[pMessage];
			
		case ZH:
			return zhMess[pMessage];
			
		case JA:
			return jaMess[pMessage];
			
		default:
			return enMess[pMessage];
		}

	}


	
	public void startES(){
		
		// A fresh array on each call lets a language be started again without stale entries.
		esMess = new string[10];
		
		esMess[0]="MEJOR PUNTUACIÓN";
		esMess[1]="TOQUE PARA JUGAR";
		esMess[2]="PUNTUACIÓN";
		esMess[3]="Bienvenido al universo Xphere";
		esMess[4]="¿Cómo te gustaría ser conocido en este universo?";
		esMess[5]="Escribe tu nombre";
		esMess[6]="Posee el mayor recorrido:";
		esMess[7]="TOQUE PARA CONTINUAR";
		// Slot 8 is the language's own name; here it reuses the constant.
		esMess[8]=ES;
	}
	
	public void startFR(){
		
		frMess = new string[10];
		
		frMess[0]="MEILLEUR SCORE";
		frMess[1]="TOUCHEZ POUR JOUER";
		frMess[2]="PONCTUATION";
		frMess[3]="Bienvenu à l'univers Xphere";
		frMess[4]="Comment voulez-vous être connu dans cet univers ?";
		frMess[5]="Écrivez votre nom";
		frMess[6]="a la plus grande tournée:";
		frMess[7]="TOUCHEZ POUR CONTINUER";
		frMess[8]="Français";
	}
	
	public void startDE(){
		
		deMess = new string[10];
		
		deMess[0]="HIGHSCORE";
		deMess[1]="BERÜHREN SIE, UM ZU SPIELEN";
		deMess[2]="ZEICHENSETZUNG";
		deMess[3]="Willkommen zum Xphere Universum";
		deMess[4]="Wie würden Sie in diesem Universum bekannt sein?";
		deMess[5]="Schreib deinen Namen";
		deMess[6]="hat die größte Tour:";
		deMess[7]="BERÜHREN SIE, UM ZU FORTSETZEN";
		deMess[8]="Deutsch";
	}
	
	public void startIT(){
		
		itMess = new string[10];
		
		itMess[0]="MIGLIOR PUNTEGGIO";
		itMess[1]="TOCCARE PER RIPRODURRE";
		itMess[2]="PUNTEGGIATURA";
		itMess[3]="Benvenuti all'universo Xphere";
		itMess[4]="Come ti piacerebbe essere conosciuto in questo universo ?";
		itMess[5]="Scrive il tuo nome";
		itMess[6]="ha il più grande giro:";
		itMess[7]="TOCCARE PER PROSEGUIRE";
		itMess[8]=IT;
	}
	
	public void startPT(){
		
		ptMess = new string[10];
		
		ptMess[0]="RECORDE";
		ptMess[1]="TOQUE PARA JOGAR";
		ptMess[2]="PONTUAÇÃO";
		ptMess[3]="Bem-vindo ao Xphere de universo";
		ptMess[4]="Como você gostaria de ser conhecido neste universo ?";
		ptMess[5]="Escreva seu nome";
		ptMess[6]="tem a maior turnê:";
		ptMess[7]="TOQUE PARA CONTINUAR";
		ptMess[8]="Português";
	}
	
	public void startRU(){
		
		ruMess = new string[10];
		
		ruMess[0]="рекорд";
		ruMess[1]="нажмите, чтобы играть";
		ruMess[2]="пунктуация";
		ruMess[3]="Добро пожаловать в вселенной Xphere";
		ruMess[4]="Как бы вы хотели , чтобы быть известным в этой вселенной ?";
		ruMess[5]="Напиши свое имя";
		ruMess[6]="имеет самый большой тур:";
		ruMess[7]="нажмите для продолжения";
		ruMess[8]="русский";
	}
	
	public void startZH(){
		
		zhMess = new string[10];
		
		zhMess[0]="高分";
		zhMess[1]="触摸玩";
		zhMess[2]="标点";
		zhMess[3]="欢迎来到宇宙Xphere";
		zhMess[4]="你想怎么在这个宇宙中被称为？";
		zhMess[5]="写你的名字";
		zhMess[6]="具有最高的巡演:";
		zhMess[7]="点击继续";
		zhMess[8]="中文";
	}
	
	public void startJA(){
		
		jaMess = new string[10];
		
		jaMess[0]="高得点";
		jaMess[1]="再生するタップ";
		jaMess[2]="スコア";
		jaMess[3]="宇宙Xphereへようこそ";
		jaMess[4]="どのようにこの宇宙に知られるように希望ですか？";
		jaMess[5]="名前を書い";
		jaMess[6]="それは最高のツアーがあります:";
		jaMess[7]="続けるにはタップ";
		jaMess[8]="日本語";
	}
	
	public void startEN(){
		
		enMess = new string[10];

		enMess[0]="HIGH SCORE";
		enMess[1]="TAP TO PLAY";
		enMess[2]="SCORE";
		enMess[3]="Welcome to the Xphere universe";
		enMess[4]="How would you like to be known in this universe ?";
		enMess[5]="Write your name";
		enMess[6]="has the highest tour:";
		enMess[7]="TAP TO CONTINUE";
		enMess[8]="English";
	}

}
