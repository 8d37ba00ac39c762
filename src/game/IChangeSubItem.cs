/*
 * Contract for setting the text of one sub-item, chosen by its index.
 */
namespace MeRcon.game {
    public interface IChangeSubItem {
        void changeSubItem(int index, string value);
    }
}
