/*
 * Data shapes that Newtonsoft.Json fills from the comics feed: a ComicList whose comics array
 * holds Comic entries with string fields.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Comic_Reader.Models
{
    public class Comic
    {
        [JsonProperty("id")]
        public string Id { get; set; }
        [JsonProperty("title")]
        public string Title { get; set; }
        [JsonProperty("author")]
        public string Author { get; set; }
        [JsonProperty("url")]
        public string Url { get; set; }
        [JsonProperty("image")]
        public string Image { get; set; }
        [JsonProperty("date")]
        public string Date { get; set; }
        /// <summary>
        /// Width and height stay strings as given in the JSON, so any numeric use needs parsing.
        /// </summary>
        [JsonProperty("width")]
        public string Width { get; set; }
        [JsonProperty("height")]
        public string Height { get; set; }
    }
    public class ComicList
    {
        public List<Comic> comics { get; set; }
    }
}
