/*
 * Returns user-facing text for a dotted key from one of two built-in tables: Polish when the
 * device language is Polish, English for every other language. Both tables hold the same keys, for
 * tutorial steps, ad prompts, score, promotion, difficulty and rating messages. A key missing from
 * the chosen table yields a readable marker instead of an exception, so callers always get a
 * string back.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Common.Services
{
    public static class LocalizationService
    {
        /// <summary>
        /// Returned unchanged for a null or empty key, whatever the language.
        /// </summary>
        private const string KeyNull = "Key is null";

        /// <summary>
        /// Used only for SystemLanguage.Polish. The {0} in Level.Ad.Undo is returned unfilled, as
        /// in the English table.
        /// </summary>
        private static readonly Dictionary<string, string> LocalizationPolish = new Dictionary<string, string>()
        {
            // Tutorial messages.
            { "Tutorial.00.A", "Witaj." },
            { "Tutorial.00.B", "Złap jeden element i przenies go nad drugi element." },
            { "Tutorial.01.A", "Dobra robota!" },
            { "Tutorial.01.B", "Połacz teraz dwa sasiadujace elementy." },
            { "Tutorial.02.A", "Dobrze!" },
            { "Tutorial.02.B", "Ponownie złap jeden element i przenies go nad drugi element." },
            { "Tutorial.03.A", "Super!" },
            { "Tutorial.03.B", "Spróbuj teraz połaczyc cos bardziej skomplikowanego!" },
            { "Tutorial.04.A", "Wspaniale!" },
            { "Tutorial.04.B", "Kontynuuj." },
            { "Tutorial.05.A", "Dobrze!" },
            { "Tutorial.05.B", "Kontynuuj." },
            { "Tutorial.06.A", "Wspaniale!" },
            { "Tutorial.06.B", "Kontynuuj." },
            { "Tutorial.07.A", "Dobra robota!" },
            { "Tutorial.07.B", "Jestes juz gotów zagrac w prawdziwa gre." },

            // Level messages.
            { "Level.Ad.Hint", "Czy chcesz obejrzec reklame aby aktywowac przydatne wskazówki?" },
            { "Level.Ad.Hint.Skipped", "Aby aktywowac przydatne wskazówki nalezy obejzcec cała reklame." },
            { "Level.Ad.Undo", "Czy chcesz obejrzec reklame aby otrzymac {0} cofniecia?" },
            { "Level.Ad.Undo.Skipped", "Aby otrzymac cofniecia nalezy obejzcec cała reklame." },
            { "Level.Ad.Failed", "Ups. Cos poszlo nie tak." },
            { "Level.Reload", "Czy na pewno chcesz zaczac nowa gre?" },

            // Score messages.
            { "Score.Congratulations", "Gratulacje! Twój wynik jest imponujacy." },

            // Promotion messages.
            { "Promotion.Info", "Sprawdz nasza gre!" },

            // Reload messages.
            { "Reload.Difficulty", "Wybierz poziom trudnosci." },

            { "Rating.Enjoyment", "Lubisz Binary Stack?" },
            { "Rating.Rating", "Czy chcesz ocenic gre w Google Play Store?" },
            { "Rating.Feedback", "Czy chcesz przeslac nam swoja opinie?" }
        };

        /// <summary>
        /// Serves every system language other than Polish. A key added here needs a Polish
        /// counterpart to appear in Polish.
        /// </summary>
        private static readonly Dictionary<string, string> LocalizationEnglish = new Dictionary<string, string>()
        {
            // Tutorial messages.
            { "Tutorial.00.A", "Hello." },
            { "Tutorial.00.B", "Pick up one element and drop it onto another." },
            { "Tutorial.01.A", "Well done!" },
            { "Tutorial.01.B", "Combine two neighbouring elements into one." },
            { "Tutorial.02.A", "Good!" },
            { "Tutorial.02.B", "Pick up again one element and drop it onto another." },
            { "Tutorial.03.A", "Nice!" },
            { "Tutorial.03.B", "Let's combine something more complicated!" },
            { "Tutorial.04.A", "Impressive!" },
            { "Tutorial.04.B", "Please continue." },
            { "Tutorial.05.A", "Well done!" },
            { "Tutorial.05.B", "Please continue." },
            { "Tutorial.06.A", "Great!" },
            { "Tutorial.06.B", "Please continue." },
            { "Tutorial.07.A", "Nice!" },
            { "Tutorial.07.B", "You are almost ready to play the real game." },

            // Level messages.
            { "Level.Ad.Hint", "Would you like to watch an ad to enable useful hints?" },
            { "Level.Ad.Hint.Skipped", "To enable hint you have to watch watch entire video." },
            { "Level.Ad.Undo", "Would you like to watch an ad to receive {0} undos?" },
            { "Level.Ad.Undo.Skipped", "To receive undos you have to watch watch entire video." },
            { "Level.Ad.Failed", "Ups. Somthing went wrong, video was not loaded." },
            { "Level.Reload", "Are you sure you want to start a new game?" },

            // Score messages.
            { "Score.Congratulations", "Congratulations! Your score is impressive." },

            // Promotion messages.
            { "Promotion.Info", "Try our game!" },

            // Reload messages.
            { "Reload.Difficulty", "Select difficulty level" },

            { "Rating.Enjoyment", "Enjoying Binary Stack?" },
            { "Rating.Rating", "How about a rating on the Google Play Store then?" },
            { "Rating.Feedback", "Would you mind giving us some feedback?" }
        };

        public static string GetLocalizedText(string key)
        {
            // Checked before any lookup, because Dictionary.ContainsKey throws on a null key.
            if (string.IsNullOrEmpty(key))
            {
                return KeyNull;
            }

            // The language is read on every call and not cached, so the result follows whatever
            // language the engine reports at that moment.
            var systemLanguage = Application.systemLanguage;
            switch (systemLanguage)
            {
                // On a Polish device, a key absent from the Polish table is not looked up in
                // English; it falls through to the marker below.
                case SystemLanguage.Polish:
                    {
                        if (LocalizationPolish.ContainsKey(key))
                        {
                            return LocalizationPolish[key];
                        }

                        break;
                    }

                default:
                    {
                        if (LocalizationEnglish.ContainsKey(key))
                        {
                            return LocalizationEnglish[key];
                        }

                        break;
                    }
            }

            // Fallback.
            var outputDefault = string.Format("{0}.{1}", systemLanguage, key);
            // The marker joins the enum name and the key. For example, an unknown key Menu.Title
            // on an English device gives English.Menu.Title, which makes missing entries visible
            // on screen.
            return outputDefault;
        }
    }
}
