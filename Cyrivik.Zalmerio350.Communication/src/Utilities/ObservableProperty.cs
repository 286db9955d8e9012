/*
 * Two value holders that raise Changed only when an assigned value differs from the stored one;
 * ObservableProperty compares with Equals on the stored value, while ObservableClassProperty,
 * limited to reference types, also handles null on either side. Subscribing to Changed calls the
 * new handler right away, so a subscriber starts in step with the current value without waiting
 * for a change.
 */
namespace Cyrivik.Zalmerio350.Communication.Utilities
{
    internal class ObservableProperty<T>
    {
        public ObservableProperty()
        {
            m_value = default(T);
        }
        public ObservableProperty(T t)
        {
            m_value = t;
        }

        T m_value;

        private event MethodInvoker m_ChangedEvent;
        public event MethodInvoker Changed
        {
            add
            {
                m_ChangedEvent += value;
                // This call on subscribe means the handler must cope with running before any value
                // has changed.
                value();
            }
            remove { m_ChangedEvent -= value; }
        }

        public T Value
        {
            get { return m_value; }
            set
            {
                if (m_value.Equals(value))
                    return;

                m_value = value;
                if (m_ChangedEvent != null) m_ChangedEvent();
            }
        }

    }

    internal class ObservableClassProperty<T> where T : class // class type
    {
        
        public ObservableClassProperty()
        {
            m_value = default(T);
        }
        public ObservableClassProperty(T t)
        {
            m_value = t;
        }

        T m_value;

        private event MethodInvoker m_ChangedEvent;
        public event MethodInvoker Changed
        {
            add
            {
                m_ChangedEvent += value;
                value();
            }
            remove { m_ChangedEvent -= value; }
        }

        public T Value
        {
            get { return m_value; }
            set
            {
                //neither set
                if (m_value == null && value == null)
                    return;

                //custom object, either not set, or changed
                if ((m_value != null && value == null) ||
                    (m_value == null && value != null) || 
                    (!m_value.Equals(value)))
                {
                    // Reached when exactly one side is null or Equals reports a difference; e.g.
                    // null then "a" fires Changed, "a" then "a" does not.
                    m_value = value;
                    if (m_ChangedEvent != null) m_ChangedEvent();                    
                }                
            }
        }
        
    }
}
