using TormeRo.Core.Model.Map.Builder;
using TormeRo.Core.Model;
using TormeRo.Core.Model.DataTypes;
using TormeRo.Persistence.Data.Model.DataType;

namespace TormeRo.Persistence.Data.ModelMap
{
}
