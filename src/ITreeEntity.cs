/*
 * Contract for three settable, nullable integer columns used by tree-shaped entities.
 */
namespace GALREVAN.Framework.DB
{
    public interface ITreeEntity
    {
        int? c_left { get; set; }
        int? c_right { get; set; }
        int? c_level { get; set; }
    }
}
