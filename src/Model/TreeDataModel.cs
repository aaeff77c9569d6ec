/*
 * Flat tree node with an id, a parent id pId and a display name.
 */
namespace ProjectManageApp.Model
{
    public class TreeDataModel
    {
        public string id { get; set; }
        public string pId { get; set; }
        public string name { get; set; }
    }
}
