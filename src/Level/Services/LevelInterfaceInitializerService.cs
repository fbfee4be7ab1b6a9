using Assets.Scripts.Common.Services;
using Assets.Scripts.Level.Constants;

namespace Assets.Scripts.Level.Services
{
    /// <summary>
    /// Classe de serviço para inicialização da interface de recordes.
    /// </summary>
    public class LevelInterfaceInitializerService : AbstractInitializerService
    {
        /// <summary>
        /// Faz a inicialização da interface.
        /// </summary>
        public static void Initialize()
        {
            // ajusta um valor para a pontuação corrente
            Show(LevelInterfaceConfiguration.InterfaceScoreCurrent);

            // ajusta um valor para a pontuação máxima
            Show(LevelInterfaceConfiguration.InterfaceScoreMax);
        }
    }
}
