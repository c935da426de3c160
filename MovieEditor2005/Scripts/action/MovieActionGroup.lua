-- 群组：所属群组的编号
function GetParamTable()
	return { nGroupID = 0 }
end
