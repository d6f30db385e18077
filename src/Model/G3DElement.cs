/*
 * Base for model items identified by ID: elements are equal exactly when their IDs match, and
 * hashing needs a non-null ID.
 */
namespace GeometryViz3D.Model
{
    public abstract class G3DElement
    {
        private string id;
        private string label;

        public string ID { get => id; set => id = value; }
        public string Label { get => label; set => label = value; }

        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return obj != null && (obj is G3DElement) && ID == ((G3DElement)obj).ID;
        }
    }
}
