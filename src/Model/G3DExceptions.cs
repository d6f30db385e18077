/*
 * Exception types for the geometry model: a shared base type that callers can catch, and two
 * subclasses that store an offending ID and build their Message from it instead of passing a
 * message to the base constructor.
 */
using System;

namespace GeometryViz3D.Model
{
    public class G3DException: Exception
    {
        public G3DException() : base() { }

        public G3DException(string message) : base(message)
        {
        }
    }

    public class G3DDuplicateIDException : G3DException
    {
        /// <summary>
        /// Read only by Message; a null ID is formatted as an empty string.
        /// </summary>
        private String m_id;
        public G3DDuplicateIDException(String id) : base() 
        {
            this.m_id = id;
        }
        public override string Message
        {
            get
            {
                return String.Format("The ID {0} is already used.", this.m_id);
            }
        }
    }

    public class G3DPointNotExistException : G3DException
    {
        private String m_id;
        public G3DPointNotExistException(String id)
            : base()
        {
            this.m_id = id;
        }
        public override string Message
        {
            get
            {
                return String.Format("The point {0} does not exist.", this.m_id);
            }
        }
    }
}
