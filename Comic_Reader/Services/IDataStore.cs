/*
 * Asynchronous contract for fetching one item by id and the full ComicList.
 */
using Comic_Reader.Models;
using System.Threading.Tasks;

namespace Comic_Reader.Services
{
    public interface IDataStore<T>
    {
        Task<T> GetComicAsync(string id);
        Task<ComicList> GetComicsAsync(bool forceRefresh = false);
    }
}
