/*
 * Builds an ArXml application primitive data type from an EA element. Create first fills the
 * software data definition properties through ExportSwDefProps. It then sets the category from the
 * "Category" tagged value. Last, AddInvalidValue attaches an invalid value when the "Invalid
 * Value" tag is non-empty, so it must run after SwDataDefProps has been assigned.
 */
using Alea.Common.EaTools;
using ArXml;
using System;

namespace Alea.UseCases.Export.ExportToArxml
{
    public abstract class ExportApplicationPrimitiveDataType
    {
        internal static ArXml.Element Create(
            EA.Element eaElement,
            EA.Repository eaRepository
        )
        {
            ApplicationPrimitiveDataType applicationPrimitiveDataType = new ApplicationPrimitiveDataType();

            applicationPrimitiveDataType.SwDataDefProps = ExportSwDefProps.CreateSwDataDefProps(
                    eaElement,
                    eaRepository
                );
            
            // Only the exact tagged value "Boolean" gives BOOLEAN; any other text, including
            // "boolean", maps to VALUE.
            if( EaElementTools.GetTaggedValueValue( eaElement, "Category" ) == "Boolean" )
            {
                applicationPrimitiveDataType.Category = "BOOLEAN";
            }
            else
            {
                applicationPrimitiveDataType.Category = "VALUE";
            }

            // Called after SwDataDefProps is assigned so the invalid value is added to the props
            // built above instead of being overwritten by them.
            AddInvalidValue( applicationPrimitiveDataType, eaElement, eaRepository );

            return applicationPrimitiveDataType;
        }

        private static void AddInvalidValue(
            ApplicationPrimitiveDataType applicationPrimitiveDataType,
            EA.Element eaElement,
            EA.Repository eaRepository
        )
        {
            string invalidValue = EaElementTools.GetTaggedValueValue( eaElement, "Invalid Value" );

            if( string.IsNullOrEmpty( invalidValue ) == false )
            {
                // Each container is created only when absent, so properties already produced by
                // CreateSwDataDefProps are kept and only the first variant is touched.
                if( applicationPrimitiveDataType.SwDataDefProps == null )
                {
                    applicationPrimitiveDataType.SwDataDefProps = new SwDataDefProps();
                }

                if( applicationPrimitiveDataType.SwDataDefProps.SwDataDefPropsVariants.Count == 0 )
                {
                    applicationPrimitiveDataType.SwDataDefProps.SwDataDefPropsVariants.Add(
                        new SwDataDefPropsConditional()
                    );
                }

                if( applicationPrimitiveDataType.SwDataDefProps.SwDataDefPropsVariants[0].InvalidValue == null )
                {
                    applicationPrimitiveDataType.SwDataDefProps.SwDataDefPropsVariants[0].InvalidValue = new InvalidValue();
                }

                // An existing InvalidValue object is reused, but its ApplicationValueSpecification
                // is always replaced by this new one.
                ApplicationValueSpecification applicationValueSpecification = new ApplicationValueSpecification();

                applicationPrimitiveDataType.SwDataDefProps.SwDataDefPropsVariants[0].InvalidValue.ApplicationValueSpecification =
                    applicationValueSpecification;

                applicationValueSpecification.Category = "VALUE";
                // The tag text is stored unchanged as the physical value, so a tag of "255" gives
                // Vt "255".
                applicationValueSpecification.SwValueCont.SwValuesPhys.Vt = invalidValue;
            }
        }
    }
}
