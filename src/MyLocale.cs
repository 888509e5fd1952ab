/*
 * Translates a single UI Text label. On Start it fetches the flat string table for
 * GlobalVars.language and scans it for the entry whose English key equals text_id. It then writes
 * the paired translation, upper-cased, into the Text component on the same GameObject. Each table
 * alternates key and translation, so even indexes hold keys and the following odd index holds the
 * text. When the language has no table or the key is absent, the label keeps the text it already
 * had.
 */
using UnityEngine;

public class MyLocale : MonoBehaviour {

	/// <summary>
	/// The lookup key is matched by exact, case-sensitive string equality against the even-indexed
	/// entries, so "Play" or "play " finds nothing. Several keys are short tags rather than display
	/// text, such as "tap send" or "explain general", and their translations are full sentences.
	/// </summary>
	public string text_id;

	// Use this for initialization
	void Start () {

		// The label is set only here. Nothing in this class calls SetStrings again, so changing
		// GlobalVars.language afterwards leaves this label unchanged until a new instance of the
		// component runs Start.
		SetStrings ();
	
	}

	/// <summary>
	/// Picks a table by testing GlobalVars.language from top to bottom. Each language is an exact,
	/// case-sensitive match except Chinese, which matches any value containing "Chinese", so
	/// several Chinese variant names share one table. A new array is built on each call. If the
	/// language is null, the equality tests are simply false, but the Contains call on the Chinese
	/// branch throws a NullReferenceException.
	/// </summary>
	string[] GetLanguage()
	{
		// Polish is the first branch checked; the other tables list the same English keys in the
		// same order as this one.
		if (GlobalVars.language == "Polish") {

			// Each source line holds one key followed by its translation, so pair n sits at
			// indexes 2n and 2n+1. For example, "live commentary" is pair 1, at index 2, with its
			// translation at index 3. An entry added without its partner would shift every later
			// key onto an odd index and break all lookups after it.
			string[] text = {
				"CAR SNAKE", "CAR SNAKE",
				"live commentary", "komentarz na żywo",
				"music and sound", "muzyka / dzwięk",
				"free money here", "pieniądze za darmo",
				"play", "graj",
				"language", "język",
				"best score", "najlepszy wynik",
				"play again", "jeszcze raz",
				"watch replay", "zobacz video",
				"share replay", "udostępnij video",
				"tap to start", "dotknij aby zagrać",
				"collect as many cars as you can!", "zbierz jak najwięcej samochodów!",
				"turn left", "w lewo",
				"turn right", "w prawo",
				"get some free money", "zdobądź darmowe pieniądze",
				"rate the game", "oceń grę",
				"like on facebook", "polub na facebooku",
				"tell friends about the game",  "powiedz znajomym o grze",
				"back", "powrót",
				"paused", "pauza",
				"continue", "kontynuuj",
				"main menu", "menu główne",
				"exit", "wyjście",
				"do you want to leave?", "czy chcesz wyjść z gry?",
				"back to game", "z powrotem",
				"exit", "wyjście",
				"free money awarded!", "masz darmowe pieniądze!",
				"ok", "ok",
				"please rate this game",  "proszę oceń tę grę",
				"Your opinion is important to me.", "Twoja opinia jest dla mnie ważna. Pomaga mi udoskonalać tę i inne gry.",
				"Would you give this game a rating?", "Czy ocenisz tę grę?",
				"yes", "tak",
				"no", "nie",
				"invite your friends", "zaproś znajomych",
				"share your screenshot", "wyślij screenshot",
				"to go", "jeszcze",
				"free gift", "prezent",
				"free gift in", "prezent za",
				"get new car", "nowe auto",
				"get free gift", "weź swój prezent",
				"show the car to your friends", "pokaż auto znajomym",
				"post to facebook", "wyślij na facebook",
				"tap send", "naciśnij 'wyślij' aby wysłać ten obraz na swój timeline",
				"send", "wyślij",
				"couldnt connect", "Nie można się połączyć z facebookiem. Czy masz włączony internet?",
				"explain general", "Aby publikować na Facebooku musisz się teraz zalogować. Ta gra nie opublikuje niczego bez twojej wiedzy i zgody.",
				"explain publish", "Aby publikować na Facebooku musisz udzielić zgody 'publish_actions'. Ta gra nie opublikuje niczego bez twojej wiedzy i zgody.",
				"win new car", "wylosuj nowe auto",
				"log in", "zaloguj",
				"log out", "wyloguj",
				"restore purchases", "odtwórz zakupy",
				"loading video", "ładuję video",
				"connection error", "błąd połączenia"


			};

			// The array is created inside the branch, so each call, and therefore each label, gets
			// its own copy.
			return text;

		} else if (GlobalVars.language == "German") {

			string[] text = {
				"CAR SNAKE", "AUTOSCHLANGE",
				"live commentary", "Live-Kommentar",
				"music and sound", "Musik und Ton",
				"free money here", "Kostenloses Geld hier",
				"play", "Spielen",
				"language", "Sprache",
				"best score", "Bestes Spielergebnis",
				"play again", "Nochmal spielen",
				"watch replay", "Wiederholung ansehen",
				"share replay", "Wiederholung teilen",
				"tap to start", "Tippe, um zu beginnen",
				"collect as many cars as you can!", "Sammle so viele Autos wie m\u00F6glich!",
				"turn left", "Nach links drehen",
				"turn right", "Nach rechts drehen",
				"get some free money", "Kostenloses Geld erhalten",
				"rate the game", "Das Spiel bewerten",
				"like on facebook", "Like auf Facebook",
				"tell friends about the game", "Freunden von diesem Spiel erzählen",
				"back", "Zur\u00FCck",
				"paused", "Pausiert",
				"continue", "Weiter",
				"main menu", "Hauptmen\u00FC",
				"exit", "Verlassen",
				"do you want to leave?", "Möchtest du das Spiel verlassen?",
				"back to game", "Zurück zum Spiel",
				"exit", "Verlassen",
				"free money awarded!", "Du erhältst kostenloses Geld!" ,
				"ok", "Ok",
				"please rate this game", "Bitte bewerte dieses Spiel",
				"Your opinion is important to me.", "Deine Meinung ist mir wichtig. Sie hilft mir, dieses Spiel und andere, die ich für dich entwickle, zu verbessern.",
				"Would you give this game a rating?", "Würdest du dieses Spiel bewerten?",
				"yes", "Ja",
				"no", "Nein",

				"invite your friends", "lade deine Freunde ein",
				"share your screenshot", "share your screenshot",
				"to go", "to go",
				"free gift", "free gift",
				"free gift in", "free gift in",
				"get new car", "get new car",
				"get free gift", "get free gift",
				"show the car to your friends", "show the car to your friends",
				"post to facebook", "post to facebook",
				"tap send", "tap 'send' to post this image to your facebook timeline",
				"send", "send",
				"couldnt connect", "Couldn't connect to facebook. Is your internet connection on?",
				"explain general", "IN ORDER TO POST TO FACEBOOK YOU NEED TO LOGIN NOW. CAR SNAKE WILL NOT POST ANYTHING WITHOUT YOUR KNOWLEDGE AND CONSENT.",
				"explain publish", "IN ORDER TO POST TO FACEBOOK YOU NEED TO GIVE THIS GAME PUBLISH_ACTIONS CONSENT. CAR SNAKE WILL NOT POST ANYTHING WITHOUT YOUR KNOWLEDGE AND CONSENT.",
				"win new car", "win new car",
				"log in","zaloguj",
				"log out","wyloguj",
				"restore purchases","restore purchases",
				"loading video", "loading video",
				"connection error", "connection error"
			};

			// Reached only when the value is exactly "German"; a value such as "german" falls
			// through to the remaining tests.
			return text;

		} 
		else if (GlobalVars.language == "Russian") {
			// Cyrillic text upper-cases normally, so "назад" shows as НАЗАД and "авто-змея" as
			// АВТО-ЗМЕЯ.
			string[] text = {
				"CAR SNAKE", "авто-змея",
				"live commentary", "живой комментарий",
				"music and sound", "музыка и звук",
				"free money here", "бесплатныйе деньги здесь",
				"play", "играй",
				"language", "язык",
				"best score", "рекорд",
				"play again", "играй опять",
				"watch replay", "смотрите видео",
				"share replay", "Показать видео",
				"tap to start", "нажмите чтобы начать",
				"collect as many cars as you can!", "собира́йте как можно больше автомобилей!",
				"turn left", "налево",
				"turn right", "направо",
				"get some free money", "получите бесплатные деньги",
				"rate the game", "оцените игру",
				"like on facebook", "лайк на Facebook",
				"tell friends about the game", "расскажите друзьям об этой игре",
				"back", "назад",
				"paused", "пауза",
				"continue", "продолжить",
				"main menu", "меню",
				"exit", "конец",
				"do you want to leave?", "Вы хотите выйти из игры?",
				"back to game", "вернуться к игре",
				"exit", "конец",
				"free money awarded!", "у вас есть бесплатные деньги!" ,
				"ok", "ОК",
				"please rate this game", "оцените игру, пожалуйста",
				"Your opinion is important to me.", "Ваше мнение очень важно. Ваше мнение помогает мне улучшить эту игру.",
				"Would you give this game a rating?", "Вы бы оценили эту игру?",
				"yes", "да",
				"no", "нет",

				"invite your friends", "пригласи друзей",
				"share your screenshot", "share your screenshot",
				"to go", "to go",
				"free gift", "free gift",
				"free gift in", "free gift in",
				"get new car", "get new car",
				"get free gift", "get free gift",
				"show the car to your friends", "show the car to your friends",
				"post to facebook", "post to facebook",
				"tap send", "tap 'send' to post this image to your facebook timeline",
				"send", "send",
				"couldnt connect", "Couldn't connect to facebook. Is your internet connection on?",
				"explain general", "IN ORDER TO POST TO FACEBOOK YOU NEED TO LOGIN NOW. CAR SNAKE WILL NOT POST ANYTHING WITHOUT YOUR KNOWLEDGE AND CONSENT.",
				"explain publish", "IN ORDER TO POST TO FACEBOOK YOU NEED TO GIVE THIS GAME PUBLISH_ACTIONS CONSENT. CAR SNAKE WILL NOT POST ANYTHING WITHOUT YOUR KNOWLEDGE AND CONSENT.",
				"win new car", "win new car",
				"log in","zaloguj",
				"log out","wyloguj",
				"restore purchases","restore purchases",
				"loading video", "loading video",
				"connection error", "connection error"
			};
			// Returning here skips the Chinese, Korean, Japanese, Spanish, French and Italian
			// tests entirely.
			return text;
		}
		else if (GlobalVars.language.Contains("Chinese")) {
			// Han characters and the full-width punctuation in these entries have no upper-case
			// form, so ToUpper in SetStrings leaves them as written. Only the Latin text in the
			// same table changes case.
			string[] text = {
				"CAR SNAKE", "汽车蛇",
				"live commentary", "现场评论",
				"music and sound", "音乐与音效",
				"free money here", "这里有免费金钱",
				"play", "进行游戏",
				"language", "语言",
				"best score", "最高得分",
				"play again", "再来一次",
				"watch replay", "观看重播",
				"share replay", "分享重播",
				"tap to start", "点击开始",
				"collect as many cars as you can!", "尽可能多地收集车子!",
				"turn left", "左转",
				"turn right", "右转",
				"get some free money", "获取免费金钱",
				"rate the game", "为游戏评分",
				"like on facebook", "在面子书上点赞",
				"tell friends about the game", "和朋友分享这个游戏",
				"back", "返回",
				"paused", "暂停",
				"continue", "继续",
				"main menu", "主菜单",
				"exit", "退出",
				"do you want to leave?", "您是否要离开？",
				"back to game", "回到游戏",
				"exit", "退出",
				"free money awarded!", "获得金钱奖励！" ,
				"ok", "好",
				"please rate this game", "请为这个游戏评分",
				"Your opinion is important to me.", "我们重视您的意见 您为我们改善游戏提供了很大的帮助",
				"Would you give this game a rating?", "您是否愿意为此游戏评分？",
				"yes", "是",
				"no", "否",

				"invite your friends", "邀请你的朋友",
				"share your screenshot", "share your screenshot",
				"to go", "to go",
				"free gift", "free gift",
				"free gift in", "free gift in",
				"get new car", "get new car",
				"get free gift", "get free gift",
				"show the car to your friends", "show the car to your friends",
				"post to facebook", "post to facebook",
				"tap send", "tap 'send' to post this image to your facebook timeline",
				"send", "send",
				"couldnt connect", "Couldn't connect to facebook. Is your internet connection on?",
				"explain general", "IN ORDER TO POST TO FACEBOOK YOU NEED TO LOGIN NOW. CAR SNAKE WILL NOT POST ANYTHING WITHOUT YOUR KNOWLEDGE AND CONSENT.",
				"explain publish", "IN ORDER TO POST TO FACEBOOK YOU NEED TO GIVE THIS GAME PUBLISH_ACTIONS CONSENT. CAR SNAKE WILL NOT POST ANYTHING WITHOUT YOUR KNOWLEDGE AND CONSENT.",
				"win new car", "win new car",
				"log in","zaloguj",
				"log out","wyloguj",
				"restore purchases","restore purchases",
				"loading video", "loading video",
				"connection error", "connection error"
			};
			// Because of the Contains test, this return serves any language name that includes
			// "Chinese", not one exact value.
			return text;
		}
		else if (GlobalVars.language == "Korean") {
			// Hangul has no letter case either, so ToUpper changes only the Latin entries here;
			// for example, "ok" becomes OK.
			string[] text = {
				"CAR SNAKE", "자동차 스네이크",
				"live commentary", "실시간 방송",
				"music and sound", "음악과 소리",
				"free money here", "무료 머니는 여기에",
				"play", "재생",
				"language", "언어",
				"best score", "최고 점수",
				"play again", "다시 재생",
				"watch replay", "다시보기 보기",
				"share replay", "다시보기 공유",
				"tap to start", "시작하려면 탭하기",
				"collect as many cars as you can!", "가능한 많은 자동차를 모으세요!",
				"turn left", "왼쪽으로 턴",
				"turn right", "오른쪽으로 턴",
				"get some free money", "무료 머니 얻기",
				"rate the game", "게임 평점",
				"like on facebook", "페이스북에 좋아요",
				"tell friends about the game", "게임에 대해 친구에게 말하기",
				"back", "뒤로",
				"paused", "일시정지",
				"continue", "계속하기",
				"main menu", "메인 메뉴",
				"exit", "나가기",
				"do you want to leave?", "정말로 나가겠습니까?",
				"back to game", "게임 돌아가기",
				"exit", "나가기",
				"free money awarded!", "수여된 무료 머니!" ,
				"ok", "ok",
				"please rate this game", "이 게임에 평점을 남겨주세요",
				"Your opinion is important to me.", "당신의 의견이 정말 저희에게 중요합니다. 게임 및 당신을 위해 만들어질 다른 부분에 개선을 도와줍니다.",
				"Would you give this game a rating?", "이 게임에 평점을 주시겠습니까?",
				"yes", "네",
				"no", "아니오",

				"invite your friends", "친구를 초대 할 수 있습니다",
				"share your screenshot", "share your screenshot",
				"to go", "to go",
				"free gift", "free gift",
				"free gift in", "free gift in",
				"get new car", "get new car",
				"get free gift", "get free gift",
				"show the car to your friends", "show the car to your friends",
				"post to facebook", "post to facebook",
				"tap send", "tap 'send' to post this image to your facebook timeline",
				"send", "send",
				"couldnt connect", "Couldn't connect to facebook. Is your internet connection on?",
				"explain general", "IN ORDER TO POST TO FACEBOOK YOU NEED TO LOGIN NOW. CAR SNAKE WILL NOT POST ANYTHING WITHOUT YOUR KNOWLEDGE AND CONSENT.",
				"explain publish", "IN ORDER TO POST TO FACEBOOK YOU NEED TO GIVE THIS GAME PUBLISH_ACTIONS CONSENT. CAR SNAKE WILL NOT POST ANYTHING WITHOUT YOUR KNOWLEDGE AND CONSENT.",
				"win new car", "win new car",
				"log in","zaloguj",
				"log out","wyloguj",
				"restore purchases","restore purchases",
				"loading video", "loading video",
				"connection error", "connection error"
			};
			// Korean must match exactly; a value such as "Korean (Korea)" gets no table and falls
			// through to the null return.
			return text;
		}
		else if (GlobalVars.language == "Japanese") {
			// Kana, kanji and the full-width "！" and "？" pass through upper-casing unchanged.
			// Latin fragments change case, so "facebookでいいね！を押す" shows with FACEBOOK at its start.
			string[] text = {
				"CAR SNAKE", "カー・スネーク",
				"live commentary", "ライブコメント",
				"music and sound", "音楽とサウンド",
				"free money here", "無料のコインはここ",
				"play", "プレイする",
				"language", "言語",
				"best score", "ベストスコア",
				"play again", "もう1度プレイする",
				"watch replay", "リプレイを見る",
				"share replay", "リプレイをシェアする",
				"tap to start", "タップしてスタートする",
				"collect as many cars as you can!", "できるだけ多くの車を集めましょう！",
				"turn left", "左折",
				"turn right", "右折",
				"get some free money", "無料のコインを手に入れる",
				"rate the game", "ゲームを評価する",
				"like on facebook", "facebookでいいね！を押す",
				"tell friends about the game", "このゲームについて友達に伝える",
				"back", "戻る",
				"paused", "一時停止中",
				"continue", "続ける",
				"main menu", "メインメニュー",
				"exit", "やめる",
				"do you want to leave?", "このゲームをやめますか？",
				"back to game", "ゲームに戻る",
				"exit", "やめる",
				"free money awarded!", "無料のコインを手に入れました！" ,
				"ok", "了解",
				"please rate this game", "このゲームを評価してください。",
				"Your opinion is important to me.", "あなたのご意見は私にとって大切です。このゲームや私が作った他のゲームを改良する役に立ちます。",
				"Would you give this game a rating?", "このゲームの評価をしてもらえませんか？",
				"yes", "はい",
				"no", "いいえ",

				"invite your friends", "お友達を招待",
				"share your screenshot", "share your screenshot",
				"to go", "to go",
				"free gift", "free gift",
				"free gift in", "free gift in",
				"get new car", "get new car",
				"get free gift", "get free gift",
				"show the car to your friends", "show the car to your friends",
				"post to facebook", "post to facebook",
				"tap send", "tap 'send' to post this image to your facebook timeline",
				"send", "send",
				"couldnt connect", "Couldn't connect to facebook. Is your internet connection on?",
				"explain general", "IN ORDER TO POST TO FACEBOOK YOU NEED TO LOGIN NOW. CAR SNAKE WILL NOT POST ANYTHING WITHOUT YOUR KNOWLEDGE AND CONSENT.",
				"explain publish", "IN ORDER TO POST TO FACEBOOK YOU NEED TO GIVE THIS GAME PUBLISH_ACTIONS CONSENT. CAR SNAKE WILL NOT POST ANYTHING WITHOUT YOUR KNOWLEDGE AND CONSENT.",
				"win new car", "win new car",
				"log in","zaloguj",
				"log out","wyloguj",
				"restore purchases","restore purchases",
				"loading video", "loading video",
				"connection error", "connection error"
			};
			// Apart from their Latin letters, the Japanese strings returned here appear exactly as
			// stored.
			return text;
		}
		else if (GlobalVars.language == "Spanish") {
			// The Spanish entries use \" escapes, so the "like on facebook" label shows literal
			// double quotes around Me gusta. The opening ¡ and ¿ marks are kept as they are by
			// upper-casing, so "¿quieres salir?" becomes ¿QUIERES SALIR?
			string[] text = {
				"CAR SNAKE", "LA SERPIENTE DE COCHES",
				"live commentary", "comentarios en vivo",
				"music and sound", "música y sonido",
				"free money here", "dinero gratis aquí",
				"play", "jugar",
				"language", "idioma",
				"best score", "mejor puntuación",
				"play again", "jugar de nuevo",
				"watch replay", "ver la repetición",
				"share replay", "compartir la repetición",
				"tap to start", "toca para empezar",
				"collect as many cars as you can!", "¡acumula tantos coches como puedas!",
				"turn left", "girar a la izquierda",
				"turn right", "girar a la derecha",
				"get some free money", "consigue dinero gratis",
				"rate the game", "valora el juego",
				"like on facebook", "dale un \"Me gusta\" en facebook",
				"tell friends about the game", "háblales del juego a tus amigos",
				"back", "volver",
				"paused", "pausado",
				"continue", "continuar",
				"main menu", "menú principal",
				"exit", "salir",
				"do you want to leave?", "¿quieres salir?",
				"back to game", "volver al juego",
				"exit", "salir",
				"free money awarded!", "¡concedido dinero gratis!" ,
				"ok", "ok",
				"please rate this game", "por favor, valora este juego",
				"Your opinion is important to me.", "Me importa mucho tu opinión. Me ayuda a mejorar este juego y también otros que diseño para ti.",
				"Would you give this game a rating?", "¿Quieres darle una valoración a este juego?",
				"yes", "sí",
				"no", "no",

				"invite your friends", "invita a tus amigos",
				"share your screenshot", "share your screenshot",
				"to go", "to go",
				"free gift", "free gift",
				"free gift in", "free gift in",
				"get new car", "get new car",
				"get free gift", "get free gift",
				"show the car to your friends", "show the car to your friends",
				"post to facebook", "post to facebook",
				"tap send", "tap 'send' to post this image to your facebook timeline",
				"send", "send",
				"couldnt connect", "Couldn't connect to facebook. Is your internet connection on?",
				"explain general", "IN ORDER TO POST TO FACEBOOK YOU NEED TO LOGIN NOW. CAR SNAKE WILL NOT POST ANYTHING WITHOUT YOUR KNOWLEDGE AND CONSENT.",
				"explain publish", "IN ORDER TO POST TO FACEBOOK YOU NEED TO GIVE THIS GAME PUBLISH_ACTIONS CONSENT. CAR SNAKE WILL NOT POST ANYTHING WITHOUT YOUR KNOWLEDGE AND CONSENT.",
				"win new car", "win new car",
				"log in","zaloguj",
				"log out","wyloguj",
				"restore purchases","restore purchases",
				"loading video", "loading video",
				"connection error", "connection error"
			};
			// Accented letters upper-case with their accents, so "menú principal" shows as MENÚ
			// PRINCIPAL.
			return text;
		}
		else if (GlobalVars.language == "French") {
			// French strings contain apostrophes inside double-quoted literals, which need no
			// escaping in C#. "vous avez obtenu l'argent gratuit!" is displayed as VOUS AVEZ
			// OBTENU L'ARGENT GRATUIT!
			string[] text = {
				"CAR SNAKE", "le serpent de voitures",
				"live commentary", "commentaires en direct",
				"music and sound", "musique / son",
				"free money here", "argent gratuit ici",
				"play", "jouez",
				"language", "langue",
				"best score", "meilleur score",
				"play again", "jouer à nouveau",
				"watch replay", "regardez replay",
				"share replay", "partagez replay",
				"tap to start", "appuyez sur pour commencer",
				"collect as many cars as you can!", "Recueillir autant de voitures que possible!",
				"turn left", "à gauche",
				"turn right", "à droite",
				"get some free money", "Obtenez de l'argent gratuit",
				"rate the game", "Évaluer le jeu",
				"like on facebook", "Appuyez sur \"Like\" sur facebook",
				"tell friends about the game", "Dites à vos amis sur le jeu",
				"back", "reculer",
				"paused", "pause",
				"continue", "continuez",
				"main menu", "menu principal",
				"exit", "quittez",
				"do you want to leave?", "Veux-tu partir?",
				"back to game", "Retour au jeu",
				"exit", "quittez",
				"free money awarded!", "vous avez obtenu l'argent gratuit!" ,
				"ok", "ok",
				"please rate this game", "Pouvez-vous évaluer ce jeu, s'il vous plaît?",
				"Your opinion is important to me.", "Votre avis est important pour moi. Il me aide à faire de jeux meilleurs pour vous.",
				"Would you give this game a rating?", "Pouvez-vous évaluer ce jeu?",
				"yes", "oui",
				"no", "non",

				"invite your friends", "invitez vos amis",
				"share your screenshot", "share your screenshot",
				"to go", "to go",
				"free gift", "free gift",
				"free gift in", "free gift in",
				"get new car", "get new car",
				"get free gift", "get free gift",
				"show the car to your friends", "show the car to your friends",
				"post to facebook", "post to facebook",
				"tap send", "tap 'send' to post this image to your facebook timeline",
				"send", "send",
				"couldnt connect", "Couldn't connect to facebook. Is your internet connection on?",
				"explain general", "IN ORDER TO POST TO FACEBOOK YOU NEED TO LOGIN NOW. CAR SNAKE WILL NOT POST ANYTHING WITHOUT YOUR KNOWLEDGE AND CONSENT.",
				"explain publish", "IN ORDER TO POST TO FACEBOOK YOU NEED TO GIVE THIS GAME PUBLISH_ACTIONS CONSENT. CAR SNAKE WILL NOT POST ANYTHING WITHOUT YOUR KNOWLEDGE AND CONSENT.",
				"win new car", "win new car",
				"log in","zaloguj",
				"log out","wyloguj",
				"restore purchases","restore purchases",
				"loading video", "loading video",
				"connection error", "connection error"
			};
			// Only "French", with this exact spelling and case, reaches this table.
			return text;
		}
		else if (GlobalVars.language == "Italian") {
			// Italian is the last table tested; a language string that also fails this check falls
			// through to the null return.
			string[] text = {
				"CAR SNAKE", "il serpente di automobili",
				"live commentary", "commento dal vivo",
				"music and sound", "musica e suoni",
				"free money here", "denaro gratis qui",
				"play", "giocare",
				"language", "lingua",
				"best score", "miglior punteggio",
				"play again", "giocare di nuovo",
				"watch replay", "guardare la riproduzione",
				"share replay", "invio di replay",
				"tap to start", "toccare per avviare",
				"collect as many cars as you can!", "Raccogliere il maggior numero possibile di automobili!",
				"turn left", "Girare a sinistra",
				"turn right", "Girare a destra",
				"get some free money", "Ottenere alcuni soldi gratis",
				"rate the game", "Valuta il gioco",
				"like on facebook", "Seguici su facebook",
				"tell friends about the game", "Dì ai tuoi amici sul gioco",
				"back", "tornare",
				"paused", "in pausa",
				"continue", "continuare",
				"main menu", "menu principale",
				"exit", "uscita",
				"do you want to leave?", "Vuoi andare via?",
				"back to game", "Tornare al gioco",
				"exit", "uscita",
				"free money awarded!", "Il denaro gratis assegnato!" ,
				"ok", "bene",
				"please rate this game", "Si prega di votare questo gioco.",
				"Your opinion is important to me.", "La vostra opinione è molto importante per me. Mi aiuta a rendere i giochi migliori per voi.",
				"Would you give this game a rating?", "Volete votare questo gioco?",
				"yes", "sì",
				"no", "no",

				"invite your friends", "invita i tuoi amici",
				"share your screenshot", "share your screenshot",
				"to go", "to go",
				"free gift", "free gift",
				"free gift in", "free gift in",
				"get new car", "get new car",
				"get free gift", "get free gift",
				"show the car to your friends", "show the car to your friends",
				"post to facebook", "post to facebook",
				"tap send", "tap 'send' to post this image to your facebook timeline",
				"send", "send",
				"couldnt connect", "Couldn't connect to facebook. Is your internet connection on?",
				"explain general", "IN ORDER TO POST TO FACEBOOK YOU NEED TO LOGIN NOW. CAR SNAKE WILL NOT POST ANYTHING WITHOUT YOUR KNOWLEDGE AND CONSENT.",
				"explain publish", "IN ORDER TO POST TO FACEBOOK YOU NEED TO GIVE THIS GAME PUBLISH_ACTIONS CONSENT. CAR SNAKE WILL NOT POST ANYTHING WITHOUT YOUR KNOWLEDGE AND CONSENT.",
				"win new car", "win new car",
				"log in","zaloguj",
				"log out","wyloguj",
				"restore purchases","restore purchases",
				"loading video", "loading video",
				"connection error", "connection error"
			};
			// Returned arrays are not kept in any field, so each MyLocale instance rebuilds its
			// table once, when it starts.
			return text;
		}


		// Null means there is no table for this language, which covers English and any unlisted
		// name. SetStrings then changes nothing, so the label shows its scene text without the
		// forced upper-casing that translated labels get.
		return null;

	}

	void SetStrings()
	{
		// Reads GlobalVars.language as it stands when this component starts, so that value must be
		// set before the scene's labels run Start.
		string[] pairs = GetLanguage();

		// A null table means the language is unsupported; skipping the loop avoids dereferencing
		// it and leaves the label as it is.
		if (pairs != null) 
		{
			// Walks pair indexes rather than array indexes. Length/2 uses integer division, so a
			// trailing unpaired entry would be ignored instead of read past the end. For a
			// 10-entry table, i runs from 0 to 4.
			for (int i = 0; i < pairs.Length/2; i++) 
			{
				// Compares only even-index keys, so a translation that happens to equal some
				// text_id is never taken for a key. The first match wins. "exit" is listed twice
				// in every table with the same translation, so the duplicate has no visible
				// effect.
				if (text_id == pairs [(i * 2)]) 
				{
					// The translation sits right after its key. With text_id "play" in the Polish
					// table, i is 4, the key is at index 8, and the text "graj" is read from index
					// 9.
					string fixed_string = pairs [(i*2) + 1];
					// The Text component is fetched only after a key matches, so an object without
					// one is affected only when its text_id is found. ToUpper() follows the
					// current culture's casing rules, so "graj" becomes GRAJ. Under a culture with
					// special rules, such as Turkish, a Latin i upper-cases to a dotted İ.
					GetComponent<UnityEngine.UI.Text> ().text = fixed_string.ToUpper();
									
					// Stops at the first match, so later duplicates of the key are never read and
					// the label is written at most once per Start.
					break;
				}
			}
		}
	}
}
