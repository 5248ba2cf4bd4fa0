/*
 * Internal enum naming the fields of a multimedia file record, from ID and path through upload
 * flag, bytes transferred and iteration index.
 */
using System;
using System.Data.SqlServerCe;

using SurveyToGo.Pocket.ClientCommon;
using SurveyToGo.Logic;

namespace SurveyToGo.Pocket
{
    enum eMultimediaFilePropsEx
    {
        ID,
        FullPath,
        SubjectID,
        SurveyID,
        Uploaded,
        Idx,
        QuestionID,
        Name,
        Description,
        ByteTransfered,
        Flags,
        ServerID,
        Type,
        SurveyorID,
        IterationIdx
    }
}
