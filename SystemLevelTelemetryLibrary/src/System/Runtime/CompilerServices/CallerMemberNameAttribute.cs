/*
 * Defines the attribute that marks a caller-member-name parameter in this assembly.
 */
namespace System.Runtime.CompilerServices
{
    internal sealed class CallerMemberNameAttribute : Attribute
    {
        public CallerMemberNameAttribute()
        {
        }
    }
}
