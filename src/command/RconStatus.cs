/*
 * Holds one row of a status reply as nine string fields, each with a plain get/set property. A row
 * can be built empty and filled by property, or built from all nine values at once. toArray
 * returns the fields in the same order the full constructor takes them.
 */
using System;

namespace MeRcon.command
{
    public class RconStatus
    {
        /// <summary>
        /// All fields start as null and stay null until set, so any of them may be null in
        /// toArray's result.
        /// </summary>
        private String num = null, score = null, ping = null, guid = null;
        private String name = null, lastmsg = null, address = null, qport = null, rate = null;

        public string Num
        {
            get
            {
                return this.num;
            }
            set
            {
                this.num = value;
            }
        }

        public string Score
        {
            get
            {
                return this.score;
            }
            set
            {
                this.score = value;
            }
        }

        public string Ping
        {
            get
            {
                return this.ping;
            }
            set
            {
                this.ping = value;
            }
        }

        public string Guid
        {
            get
            {
                return this.guid;
            }
            set
            {
                this.guid = value;
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        public string Lastmsg
        {
            get
            {
                return this.lastmsg;
            }
            set
            {
                this.lastmsg = value;
            }
        }

        public string Address
        {
            get
            {
                return this.address;
            }
            set
            {
                this.address = value;
            }
        }

        public string Qport
        {
            get
            {
                return this.qport;
            }
            set
            {
                this.qport = value;
            }
        }

        public string Rate
        {
            get
            {
                return this.rate;
            }
            set
            {
                this.rate = value;
            }
        }

        /// <summary>
        /// Leaves every field null; the properties fill them in afterwards.
        /// </summary>
        public RconStatus()
        {
        }

        /// <summary>
        /// The parameter order is the order toArray uses: for example, the fifth argument, name,
        /// comes back at index 4.
        /// </summary>
        public RconStatus(String num, String score, String ping, String guid, String name, String lastmsg, String address, String qport, String rate)
        {
            this.num = num;
            this.score = score;
            this.ping = ping;
            this.guid = guid;
            this.name = name;
            this.lastmsg = lastmsg;
            this.address = address;
            this.qport = qport;
            this.rate = rate;
        }

        /// <summary>
        /// Builds a new nine-element array on each call, so replacing an element in it does not
        /// change this object's fields. The order is num, score, ping, guid, name, lastmsg,
        /// address, qport, rate; index 0 is num and index 8 is rate.
        /// </summary>
        public String[] toArray(){
            return new String[9] { this.num, this.score, this.ping, this.guid, this.name, this.lastmsg,
                this.address, this.qport, this.rate};
        }
    }
}
