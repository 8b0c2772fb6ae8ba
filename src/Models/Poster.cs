/*
 * Holds the data for one poster: its URL, an image scaler URL, party letter, slogan, file name and
 * an error message. Each property wraps a private field with a plain getter and setter, so all
 * values start null and no value is checked when set.
 */
namespace EVVEVAN.FV2016.Web.Models
{
    public class Poster
    {
        #region Properties
        private string _url;
        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }

        private string _imageScalerUrl;
        public string ImageScalerUrl
        {
            get { return _imageScalerUrl; }
            set { _imageScalerUrl = value; }
        }

        private string _partyLetter;
        public string PartyLetter
        {
            get { return _partyLetter; }
            set { _partyLetter = value; }
        }

        private string _slogan;
        public string Slogan
        {
            get { return _slogan; }
            set { _slogan = value; }
        }

        private string _fileName;
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        /// <summary>
        /// Stored alongside the other poster values in the same object; null until set.
        /// </summary>
        private string _errorMessage;
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }
        #endregion
    }
}
