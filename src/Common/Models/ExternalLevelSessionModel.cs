/*
 * Plain data holder describing a level session: user and session identifiers, client version,
 * difficulty and stage, points and moves, undo counts, and three flags. The parameterless
 * constructor leaves every property at its default value.
 */
using System;

namespace Assets.Scripts.Common.Models
{
    public class ExternalLevelSessionModel
    {
        #region Constructors

        public ExternalLevelSessionModel()
        {

        }

        #endregion

        #region Properties

        public Guid UserCode { get; set; }

        public Guid SessionCode { get; set; }

        public string ClientVersion { get; set; }

        public int Difficulty { get; set; }

        public int Stage { get; set; }

        public int Points { get; set; }

        public int Moves { get; set; }

        public int UndosAvailable { get; set; }

        public int UndosConsumed { get; set; }

        public bool IsHintActive { get; set; }

        public bool IsPlayActive { get; set; }

        public bool IsBinary { get; set; }

        #endregion
    }
}
