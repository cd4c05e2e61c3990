<#
    Report script of the "Site Endpoints" template. MainScript.ps1 runs it once per enabled site, with the
    two cmdlet modules already imported: it copies the template's workbook to OutputFile and fills its
    Parameters sheet (a ParametersSheet row) and its Endpoints sheet (a ConsoleEndpoint row per endpoint of
    the site). Row 2 of each sheet holds the property paths, the rows from 3 on are filled.
#>
param(
    [Parameter(Mandatory = $true)] $UnityAPIClient,
    [Parameter(Mandatory = $true)] [string] $GsmKey,
    [Parameter(Mandatory = $true)] [string] $SiteId,
    [Parameter(Mandatory = $true)] [string] $SiteKeycode,
    [Parameter(Mandatory = $true)] [string] $SiteName,
    [Parameter(Mandatory = $true)] [datetime] $DateFrom,
    [Parameter(Mandatory = $true)] [datetime] $DateTo,
    [Parameter(Mandatory = $true)] [string] $OutputFile
)

$ErrorActionPreference = 'Stop'

Copy-Item -LiteralPath ([System.IO.Path]::Combine($PSScriptRoot, 'Spreadsheets', 'SiteEndpoints.xlsx')) -Destination $OutputFile

$parameters = New-Object Belnetia.ExcelFileWrapper.PowerShell.Commands.ParametersSheet
$parameters.GSMKey = $GsmKey
$parameters.SiteKey = $SiteKeycode
$parameters.SiteName = $SiteName
$parameters.DateFrom = $DateFrom
$parameters.DateTo = $DateTo
$parameters.DateString = $DateFrom.ToString('MMMM yyyy', [System.Globalization.CultureInfo]::InvariantCulture)
$parameters.DateReportGeneration = Get-Date
Set-ExcelFileSheet -ExcelFile $OutputFile -SheetName 'Parameters' -RowNumberHeader 2 -RowNumberUpdate 3 -Data $parameters

# The cmdlet writes one response per page; each endpoint becomes a row under the names both classes share.
$rows = New-Object 'System.Collections.Generic.List[Belnetia.ExcelFileWrapper.PowerShell.Commands.ConsoleEndpoint]'
foreach ($page in @(Get-UnityAPIConsoleGSMSiteEndpoints -UnityAPIClient $UnityAPIClient -GsmKey $GsmKey -SiteId $SiteId))
{
    foreach ($endpoint in $page.Endpoints)
    {
        $row = New-Object Belnetia.ExcelFileWrapper.PowerShell.Commands.ConsoleEndpoint
        foreach ($property in $endpoint.PSObject.Properties)
        {
            if ($row.PSObject.Properties[$property.Name])
            {
                $row.($property.Name) = $property.Value
            }
        }
        if ($endpoint.FirstSeen -ne $null -and $endpoint.FirstSeen -ge $DateFrom -and $endpoint.FirstSeen -le $DateTo)
        {
            $row.FirstSeenInRange = 1
        }
        $rows.Add($row)
    }
}
Set-ExcelFileSheet -ExcelFile $OutputFile -SheetName 'Endpoints' -RowNumberHeader 2 -RowNumberUpdate 3 -Data $rows
