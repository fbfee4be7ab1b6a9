/*
 * Carries a level's points, moves and difficulty with the user code, session code and client
 * version. ExternalLevelDataService writes all six properties into a JSON body.
 */
using System;

namespace Assets.Scripts.Common.Models
{
    public class ExternalLevelDataModel
    {
        #region Constructors

        public ExternalLevelDataModel()
        {

        }

        #endregion

        #region Properties

        public Guid UserCode { get; set; }

        public Guid SessionCode { get; set; }

        public string ClientVersion { get; set; }

        public int Difficulty { get; set; }

        public int Points { get; set; }

        public int Moves { get; set; }

        #endregion
    }
}
