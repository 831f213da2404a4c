/*
 * Shows one comic's details, loaded by id from the data store. Shell navigation passes ComicId as
 * a query parameter, and its setter starts the load. The load fills the bindable author, title,
 * link, date and image properties. Setting the image link also sends it through MessagingCenter to
 * any subscribers.
 */
using Comic_Reader.Models;
using System;
using System.Linq;
using Xamarin.Forms;

namespace Comic_Reader.ViewModels
{
    [QueryProperty(nameof(ComicId), nameof(ComicId))]
    public class ComicDetailViewModel : BaseViewModel
    {
        /// <summary>
        /// Backing fields for the bindable properties; comicId is shared by both Id and ComicId.
        /// </summary>
        private string comicauthor;
        private string comictitle;
        private string comicurl;
        private string comicimgurl;
        private string comicdate;
        private string comicId;

        public string Id
        {
            get => comicId;
            set => SetProperty(ref comicId, value);
        }

        public string ComicAuthor
        {
            get => comicauthor;
            set => SetProperty(ref comicauthor, value);
        }

        public string ComicUrl
        {
            get => comicurl;
            set => SetProperty(ref comicurl, value);
        }

        /// <summary>
        /// When the value is not null, the setter also sends the link of ComicImage ("https:" before a
        /// link with no "http") as a MessagingCenter message under "ImageUrls", even if it is unchanged.
        /// </summary>
        public string ComicImageUrl
        {
            get => comicimgurl;
            set
            {
                SetProperty(ref comicimgurl, value);
               
                string imgUrl = (ComicImage as UriImageSource)?.Uri.ToString();
                if (imgUrl != null)
                    MessagingCenter.Send(imgUrl, "ImageUrls");
            }
        }
        /// <summary>
        /// Builds the image source on each read from the stored link, so it has no backing field of
        /// its own.
        /// </summary>
        public ImageSource ComicImage
        {
            get
            {
                if (comicimgurl != null)
                {                   
                    Uri uri;
                    if(ComicImageUrl.Contains("http"))
                    {
                         uri = new Uri(ComicImageUrl);
                    }
                    else
                    {
                         uri = new Uri("https:" + ComicImageUrl);
                    }
                    // The Uri converts implicitly to a URI-backed ImageSource.
                    return uri;
                }
                else
                    return "";                   
            }           
        }
        public string ComicDate
        {
            get => comicdate;
            set => SetProperty(ref comicdate, value);
        }

        public string  ComicTitle
        {
            get => comictitle;
            set => SetProperty(ref comictitle, value);
        }

        /// <summary>
        /// Shell fills this from the query; it writes the field directly and then starts the
        /// asynchronous load.
        /// </summary>
        public string ComicId
        {
            get
            {
                return comicId;
            }
            set
            {
                comicId = value;
                LoadComicId(value);
            }
        }

        /// <summary>
        /// An exception from the store, including a null comic, is caught and leaves the properties
        /// as they were.
        /// </summary>
        public async void LoadComicId(string comicId)
        {
            try
            {
                // Id is then rewritten with the id the store returns, through SetProperty, which
                // raises a change notification.
                var comic = await DataStore.GetComicAsync(comicId);
                Id = comic.Id;
                ComicTitle = comic.Title;
                ComicAuthor = comic.Author;
                ComicUrl = comic.Url;
                ComicImageUrl = comic.Image;
                ComicDate = comic.Date;
            }
            catch (Exception)
            {
            }
        }
    }
}
