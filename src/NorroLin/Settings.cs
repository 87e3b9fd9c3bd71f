/*
 * Defines the data shapes that SettingsManager writes to and reads from an XML file with
 * DataContractSerializer: a root Settings object holding scalar options, two small position and
 * size structs, and three lists. Empty contract namespaces keep the XML elements unqualified. Each
 * Order value fixes where a member's element appears in the document, so renumbering or reordering
 * members changes the file layout that already saved files must match.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace NorroLin
{
    [DataContract(Namespace = "")]
    public struct LOCATION
    {
        [DataMember(Order = 0)]
        public int X { get; set; }

        [DataMember(Order = 1)]
        public int Y { get; set; }
    }

    [DataContract(Namespace = "")]
    public struct WH
    {
        [DataMember(Order = 0)]
        public int W { get; set; }

        [DataMember(Order = 1)]
        public int H { get; set; }
    }

    [DataContract(Namespace = "")]
    public struct RESUMPROCESS
    {
        [DataMember(Order = 0)]
        public bool Enable { get; set; }

        [DataMember(Order = 1)]
        public string ProcessPath { get; set; }

        [DataMember(Order = 2)]
        public string Cmd { get; set; }

        [DataMember(Order = 3)]
        public bool Sync { get; set; }
    }

    [DataContract(Namespace = "")]
    public struct FLEXYPROCESS
    {
        [DataMember(Order = 0)]
        public bool Enable { get; set; }

        [DataMember(Order = 1)]
        public string ProcessName { get; set; }
    }

    [DataContract(Namespace = "")]
    public class Settings
    {

        /// <summary>
        /// These initializers give a new Settings three empty lists, but DataContractSerializer
        /// does not run them when reading, so a loaded instance can hold null lists until
        /// SettingsManager replaces them.
        /// </summary>
        private List<RESUMPROCESS> m_RESUMPROCESS = new List<RESUMPROCESS>();
        private List<FLEXYPROCESS> m_FLEXYPROCESS = new List<FLEXYPROCESS>();
        private List<DateTime> m_SCHEDULER = new List<DateTime>();

        public Settings()
        {
        }

        [DataMember(Order = 0)]
        public int SUPERVISES { get; set; }

        [DataMember(Order = 1)]
        public int USEAGECPU { get; set; }

        [DataMember(Order = 2)]
        public int NETUP { get; set; }

        [DataMember(Order = 3)]
        public int NETDOWN { get; set; }

        [DataMember(Order = 4)]
        public bool FLGCPU { get; set; }

        [DataMember(Order = 5)]
        public bool FLGNETUP { get; set; }

        [DataMember(Order = 6)]
        public bool FLGNETDOWN { get; set; }

        [DataMember(Order = 7)]
        public int EXECMD { get; set; }

        /// <summary>
        /// LOCATION and WH are structs, so this getter returns a copy; assigning a single
        /// coordinate through it does not compile, and the whole value must be replaced.
        /// </summary>
        [DataMember(Order = 8)]
        public LOCATION LOCATION { get; set; }

        [DataMember(Order = 9)]
        public WH WH { get; set; }

        [DataMember(Order = 10)]
        public bool VISIBLE { get; set; }

        [DataMember(Order = 11)]
        public bool REBOOT { get; set; }

        [DataMember(Order = 12)]
        public bool CANCEL { get; set; }

        /// <summary>
        /// The setter accepts null, and a file lacking this element also leaves the list null after
        /// loading.
        /// </summary>
        [DataMember(Order = 13)]
        public List<RESUMPROCESS> RESUMPROCESS
        {
            get { return m_RESUMPROCESS; }
            set { m_RESUMPROCESS = value; }
        }

        [DataMember(Order = 14)]
        public List<FLEXYPROCESS> FLEXYPROCESS
        {
            get { return m_FLEXYPROCESS; }
            set { m_FLEXYPROCESS = value; }
        }

        [DataMember(Order = 15)]
        public List<DateTime> SCHEDULER
        {
            get { return m_SCHEDULER; }
            set { m_SCHEDULER = value; }
        }
    }
}
