out=$(mktemp)
python3 stubs/sqlserver.py stubs/authors.tsv >$out &
trap "kill $!" EXIT
dotnet run --project src/AdoEx/DataAdapterEx
sed s/Dean/Bob/ stubs/authors.tsv | diff - $out && echo 1 passed, 0 failed
