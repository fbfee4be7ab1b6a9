using Assets.Scripts.Common.Services;
using Assets.Scripts.Level.Enumerations;
using Assets.Scripts.Common.Models;

namespace Assets.Scripts.Level.Services
{
    /// <summary>
    /// Classe de serviço para controle das seções da cena.
    /// </summary>
    public static class LevelSceneStageService
    {
        /// <summary>
        /// Faz o procedimento de armazenamento da sessão de jogo no início.
        /// </summary>
        public static void ProcessBegin()
        {
            var score = LevelElementScoreService.GetCurrentScore();

            var data = GetSessionData(LevelSessionStage.Begin, score);

            ExternalLevelSessionService.PostLevelSession(data);
        }

        /// <summary>
        /// Faz o procedimento de armazenamento da sessão de jogo no meio.
        /// </summary>
        public static void ProcessContinue()
        {
            var score = LevelElementScoreService.GetCurrentScore();

            var data = GetSessionData(LevelSessionStage.Continue, score);

            ExternalLevelSessionService.PostLevelSession(data);
        }

        /// <summary>
        /// Faz o procedimento de armazenamento da sessão de jogo no fim.
        /// </summary>
        public static void ProcessEnd()
        {
            var score = LevelElementScoreService.GetCurrentScore();

            // A session that ends with no score sends nothing at all: no analytics event, no level
            // data, no end stage, and no leaderboard update.
            if (score == 0)
            {
                return;
            }

            // envia informação para o serviço de análise
            var message = string.Format("Score {0:000000}", score);

            AnalyticsService.Instance().LogEvent("score_max", "value", message);

            // envia informação em modo externo
            var info = new ExternalLevelDataModel
            {
                UserCode = ApplicationIdentityService.GetUserCode(),
                SessionCode = LevelElementSessionService.Get(),
                ClientVersion = ApplicationIdentityService.GetApplicationVersion(),
                Difficulty = PlayerDataService.Difficulty,
                Points = score,
                Moves = LevelElementMovesService.GetMoves()
            };

            ExternalLevelDataService.PostLevelData(info);

            var data = GetSessionData(LevelSessionStage.End, score);

            ExternalLevelSessionService.PostLevelSession(data);

            // envia a informação da pontuação para a competição
            GooglePlayGamesLeaderboardsService.UpdateLeaderboard(score);
        }

        /// <summary>
        /// The begin, continue and end posts all share this snapshot; only the stage and the score
        /// passed in change between them.
        /// </summary>
        private static ExternalLevelSessionModel GetSessionData(LevelSessionStage stage, int score)
        {
            var data = new ExternalLevelSessionModel
            {
                UserCode = ApplicationIdentityService.GetUserCode(),
                SessionCode = LevelElementSessionService.Get(),
                ClientVersion = ApplicationIdentityService.GetApplicationVersion(),
                Difficulty = PlayerDataService.Difficulty,
                Stage = (int)stage,
                Points = score,
                Moves = LevelElementMovesService.GetMoves(),

                IsHintActive = LevelElementLinkService.WasEnabled(),
                IsPlayActive = GooglePlayGamesService.IsSignIn(),

                IsBinary = LevelElementModeService.IsBinary(),

                UndosAvailable = LevelUndoService.GetAvailable(),
                UndosConsumed = LevelUndoService.GetConsumed()
            };

            return data;
        }
    }
}
