using Cyrivik.Zalmerio350.Communication.Telegrams;
using System.Xml.Serialization;

namespace Cyrivik.Zalmerio350.Communication.Utilities
{
}
