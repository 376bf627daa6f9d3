/*
 * Holds one track's number, type, language and header-compression flag as plain get/set
 * properties, and renders them as labelled lines in ToString. The fields start as empty strings
 * and false, so a track whose values were never set still prints, showing empty quoted values.
 */
using System;

namespace MKV_Modifier
{
    class MKVTrack
    {
        private bool m_HeaderCompression = false;
        public string Number
        {
            get { return m_Number; }
            set { m_Number = value; }
        }


        public string Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }


        public string Language
        {
            get { return m_Language; }
            set { m_Language = value; }
        }


        public bool HeaderCompression
        {
            get { return m_HeaderCompression; }
            set { m_HeaderCompression = value; }
        }

        private string m_Number = "";
        private string m_Type = "";
        private string m_Language = "";

        /// <summary>
        /// Each string is wrapped in quotes so empty or space-padded values stay visible, and the
        /// text ends with a newline so several tracks can be joined one after another.
        /// </summary>
        public override string ToString()
        {
            return "Track Number: '" + m_Number + "'" + Environment.NewLine +            
                "Track Type: '" + m_Type + "'" + Environment.NewLine +
                "Track Language: '" + m_Language + "'" + Environment.NewLine +
                "Header Compression: " + m_HeaderCompression.ToString() + Environment.NewLine;
        }
    }
}
