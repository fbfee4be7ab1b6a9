/*
 * Snapshot of a game in progress, shaped for XmlSerializer under a GameDataModel root element. It
 * holds an identity, the time of the last move, score counters, flags, undo counts and the list of
 * positioned number elements.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Assets.Scripts.Common.Models
{
    [XmlRoot("GameDataModel")]
    public class GameDataModel
    {
        #region Constructors

        public GameDataModel()
        {
            // Starts Elements as an empty list, so a new model can be filled or serialized without
            // a null check.
            this.Elements = new List<NumberModel>();
        }

        #endregion

        #region Properties

        public Guid Id { get; set; }

        public DateTime LastMove { get; set; }

        /// <summary>
        /// Most fields are nullable, so a value absent from the XML stays null and can be told
        /// apart from false or zero.
        /// </summary>
        public bool? IsFailed { get; set; }

        public bool? IsLinkEnabled { get; set; }

        public bool? WasLinkEnabled { get; set; }

        public bool? IsBinary { get; set; }

        public int? Score { get; set; }

        public int? Moves { get; set; }

        public int? Combos { get; set; }

        public int? MaxElements { get; set; }

        [XmlArray("Elements")]
        [XmlArrayItem("NumberModel")]
        public List<NumberModel> Elements { get; set; }

        public int? Counter { get; set; }

        public int? UndosAvailable { get; set; }

        public int? UndosConsumed { get; set; }

        #endregion
    }
}
