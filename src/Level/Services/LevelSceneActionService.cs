using Assets.Scripts.Level.Enumerations;

namespace Assets.Scripts.Level.Services
{
    /// <summary>
    /// Classe de serviço referente às ações do controlador.
    /// </summary>
    public class LevelSceneActionService
    {
        /// <summary>
        /// Variável para manter o estado atual da ação.
        /// </summary>
        private static LevelSceneAction currentAction;

        /// <summary>
        /// Variável para manter o estado de bloqueio da ação.
        /// </summary>
        private static bool isLocked;

        /// <summary>
        /// Método para inicializar o serviço.
        /// </summary>
        public static void InitializeAction()
        {
            currentAction = LevelSceneAction.Undefined;
        }

        /// <summary>
        /// Método para resetar o serviço
        /// </summary>
        public static void ResetAction()
        {
            currentAction = LevelSceneAction.Undefined;

            isLocked = false;
        }

        /// <summary>
        /// Método para selecionar uma ação
        /// </summary>
        public static void SetAction(LevelSceneAction action)
        {
            // The first action since the last reset wins; any later clicks are dropped until the
            // action has been executed.
            if (isLocked)
            {
                return;
            }

            isLocked = true;

            currentAction = action;
        }

        /// <summary>
        /// Método para obter a ação selecionada
        /// </summary>
        public static LevelSceneAction GetAction()
        {
            return currentAction;
        }
    }
}
