/*
 * Holds one news text with a day counter that starts at 5; each Update call lowers it by one and
 * stops at 0, so five calls expire it.
 */
namespace OpenSea
{
    class NewsLog
    {
        string newsText;
        byte expiryDays;
        public byte ExpiryDays
        {
            get { return expiryDays; }
            set { expiryDays = value; }
        }

        public string NewsText
        {
            get { return newsText; }
            set { newsText = value; }
        }

        public NewsLog(string newsText)
        {
            this.newsText = newsText;
            expiryDays = 5;
        }
        public void Update()
        {
            if (expiryDays > 0)
            {
                expiryDays -= 1;
            }
        }
    }
}
